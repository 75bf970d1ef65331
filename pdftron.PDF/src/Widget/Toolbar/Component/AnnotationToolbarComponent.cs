/*
 * Exposes a Java annotation toolbar component to C# through JNI. Each method, property and field
 * accessor forwards to the Java member named by its `__id` string, which is resolved through the
 * shared `_members` table. Calls go both ways: the public virtual methods invoke Java, and each
 * paired static n_ method lets Java reach a managed override, found through the handler name in
 * the method's Register attribute. A constructor must run first, because it creates the Java
 * object whose handle every later call targets. The listener add and remove methods back the C#
 * events at the end, which share implementor objects held through weak references.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Widget.Toolbar.Component {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']"
    [global::Android.Runtime.Register("com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent", DoNotGenerateAcw=true)]
    public partial class AnnotationToolbarComponent : global::Java.Lang.Object, global::pdftron.PDF.Tools.AdvancedShapeCreate.IOnEditToolbarListener {

        // Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/field[@name='TOOLBAR_ITEM_BUNDLE']"
        [Register ("TOOLBAR_ITEM_BUNDLE")] public const string ToolbarItemBundle = (string) "toolbarItem";

        // Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/field[@name='TOOLMODE_DISABLED']"
        [Register ("TOOLMODE_DISABLED")] public const string ToolmodeDisabled = (string) "toolmode_disabled";

        /// <summary>
        /// Member table keyed by the Java class path and this managed type. Each `__id` below is a
        /// "name.signature" string looked up in it. For example, "setItemEnabled.(IZ)V" names
        /// setItemEnabled taking an int and a boolean and returning void, and "mCompactMode.Z"
        /// names a boolean field.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent", typeof (AnnotationToolbarComponent));

        /// <summary>
        /// Weak reference to the one listener implementor shared by InterceptItemClick,
        /// PostItemClick and PreItemClick. All three events pass this same field to the event
        /// helper, so subscribing to any combination of them registers a single Java listener
        /// through AddButtonClickListener rather than one per event.
        /// </summary>
        WeakReference? weak_implementor_AddButtonClickListener;
        /// <summary>
        /// Weak reference to the implementor behind the PreBuildToolbar event. While its target is
        /// still alive, further subscriptions add handlers to it instead of registering another
        /// Java listener.
        /// </summary>
        WeakReference? weak_implementor_AddOnPreBuildToolbarListener;
        /// <summary>
        /// Same arrangement for ToolbarChanged, paired with AddOnToolbarChangedListener and
        /// RemoveOnToolbarChangedListener.
        /// </summary>
        WeakReference? weak_implementor_AddOnToolbarChangedListener;

        /// <summary>
        /// Raw JNI handle of the component's Java class, read from `_members` on every access. It
        /// is the same value that ThresholdClass reports.
        /// </summary>
        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Hands the base Java.Lang.Object this type's member table, so lookups made through the
        /// base resolve against the toolbar component's Java class. The two attributes only hide
        /// the member from the debugger view and from editor completion.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Java class this binding represents, read from `_members`, so it cannot disagree with the
        /// member table used for calls.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// ManagedPeerType is the type given to `_members` when it was built. A managed subclass
        /// therefore still reports this binding type here, not its own type.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java object that already exists, without calling any Java constructor.
        /// `transfer` states whether this wrapper takes over the reference it is given or must
        /// leave it with the caller.
        /// </summary>
        protected AnnotationToolbarComponent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java component from a lifecycle owner, three view models and a ViewGroup
        /// container. Arguments are not checked here: a null one reaches Java as a null reference.
        /// </summary>
        [Register (".ctor", "(Landroidx/lifecycle/LifecycleOwner;Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarViewModel;Lcom/pdftron/pdf/widget/preset/component/PresetBarViewModel;Lcom/pdftron/pdf/widget/toolbar/ToolManagerViewModel;Landroid/view/ViewGroup;)V", "")]
        public unsafe AnnotationToolbarComponent (global::AndroidX.Lifecycle.ILifecycleOwner? lifecycleOwner, global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarViewModel? annotationToolbarViewModel, global::pdftron.PDF.Widget.Preset.Component.PresetBarViewModel? presetBarViewModel, ToolManagerViewModel? toolManagerViewModel, global::Android.Views.ViewGroup? container) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Constructor signature in JNI form. It has to match the Register attribute above,
            // because both this lookup and Java-side activation identify the constructor by that
            // exact text.
            const string __id = "(Landroidx/lifecycle/LifecycleOwner;Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarViewModel;Lcom/pdftron/pdf/widget/preset/component/PresetBarViewModel;Lcom/pdftron/pdf/widget/toolbar/ToolManagerViewModel;Landroid/view/ViewGroup;)V";

            // A non-zero handle here means the runtime is activating this managed object for a
            // Java instance that already exists. Building another Java object would give the
            // wrapper a second peer, so the constructor returns without touching Java.
            if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                return;

            try {
                // Five argument slots on the stack. They are valid only until this method returns,
                // which is enough because the calls below are synchronous.
                JniArgumentValue* __args = stackalloc JniArgumentValue [5];
                // lifecycleOwner is an interface, so it is cast to Java.Lang.Object to reach its
                // handle. The null check comes first, so a null owner never reaches the cast. An
                // implementation that is not a Java.Lang.Object would make the cast throw.
                __args [0] = new JniArgumentValue ((lifecycleOwner == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lifecycleOwner).Handle);
                __args [1] = new JniArgumentValue ((annotationToolbarViewModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annotationToolbarViewModel).Handle);
                __args [2] = new JniArgumentValue ((presetBarViewModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) presetBarViewModel).Handle);
                __args [3] = new JniArgumentValue ((toolManagerViewModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) toolManagerViewModel).Handle);
                __args [4] = new JniArgumentValue ((container == null) ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
                // Starts creation with the runtime type. When this object is a managed subclass,
                // the Java class registered for that subclass is used instead of the plain
                // component class. The result is a reference to the new Java object.
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                // Takes over that local reference as this wrapper's handle. TransferLocalRef means
                // the local reference is released here, not by the caller. From this point Handle
                // is non-zero.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Completes creation with the same signature and arguments. Together with the
                // start step, this finishes Java construction before the constructor returns.
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                // Keeps every argument wrapper reachable until the JNI calls above are done.
                // Otherwise a wrapper could be finalized and drop its Java reference while Java
                // still reads the copied handle. Because this sits in finally, it also covers the
                // case where construction throws.
                GC.KeepAlive (lifecycleOwner);
                GC.KeepAlive (annotationToolbarViewModel);
                GC.KeepAlive (presetBarViewModel);
                GC.KeepAlive (toolManagerViewModel);
                GC.KeepAlive (container);
            }
        }

        /// <summary>
        /// Alternative constructor whose last argument is an AnnotationToolbarView instead of a
        /// bare ViewGroup. Java tells the two overloads apart only by that last type in the
        /// signature. Otherwise it follows the same start, take-handle and finish sequence as the
        /// ViewGroup overload.
        /// </summary>
        [Register (".ctor", "(Landroidx/lifecycle/LifecycleOwner;Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarViewModel;Lcom/pdftron/pdf/widget/preset/component/PresetBarViewModel;Lcom/pdftron/pdf/widget/toolbar/ToolManagerViewModel;Lcom/pdftron/pdf/widget/toolbar/component/view/AnnotationToolbarView;)V", "")]
        public unsafe AnnotationToolbarComponent (global::AndroidX.Lifecycle.ILifecycleOwner? lifecycleOwner, global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarViewModel? annotationToolbarViewModel, global::pdftron.PDF.Widget.Preset.Component.PresetBarViewModel? presetBarViewModel, ToolManagerViewModel? toolManagerViewModel, global::pdftron.PDF.Widget.Toolbar.Component.View.AnnotationToolbarView? view) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Differs from the ViewGroup signature only in its final parameter type, so editing
            // one of these strings must not make it match the other.
            const string __id = "(Landroidx/lifecycle/LifecycleOwner;Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarViewModel;Lcom/pdftron/pdf/widget/preset/component/PresetBarViewModel;Lcom/pdftron/pdf/widget/toolbar/ToolManagerViewModel;Lcom/pdftron/pdf/widget/toolbar/component/view/AnnotationToolbarView;)V";

            // Same activation guard as the ViewGroup constructor: an existing handle means no new
            // Java object is made.
            if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                return;

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [5];
                __args [0] = new JniArgumentValue ((lifecycleOwner == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lifecycleOwner).Handle);
                __args [1] = new JniArgumentValue ((annotationToolbarViewModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annotationToolbarViewModel).Handle);
                __args [2] = new JniArgumentValue ((presetBarViewModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) presetBarViewModel).Handle);
                __args [3] = new JniArgumentValue ((toolManagerViewModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) toolManagerViewModel).Handle);
                // AnnotationToolbarView exposes Handle directly, so it needs no cast like the
                // interface-typed arguments. A null view still becomes a null reference.
                __args [4] = new JniArgumentValue ((view == null) ? IntPtr.Zero : view.Handle);
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                GC.KeepAlive (lifecycleOwner);
                GC.KeepAlive (annotationToolbarViewModel);
                GC.KeepAlive (presetBarViewModel);
                GC.KeepAlive (toolManagerViewModel);
                // Keeps the view alive along with the other four arguments, for the same reason as
                // in the ViewGroup constructor.
                GC.KeepAlive (view);
            }
        }

        /// <summary>
        /// Cached delegate for Java-to-managed calls of isEditing. Because the field is static, the
        /// delegate is created once and stays referenced by the type, so native code never calls a
        /// collected delegate.
        /// </summary>
        static Delegate? cb_isEditing;
#pragma warning disable 0169
        /// <summary>
        /// Named by the third string in IsEditing's Register attribute. The runtime calls it by
        /// that name when binding isEditing for a managed subclass that overrides the property.
        /// Nothing in this class calls it directly, which is why the unused-member warning is
        /// suppressed around it.
        /// </summary>
        static Delegate GetIsEditingHandler ()
        {
            // Marshal type names encode the native shape. PP stands for the JNI environment and
            // `this` pointers, the letters after them are argument kinds, and the part after the
            // underscore is the result. So _JniMarshal_PP_Z takes no arguments and returns a
            // boolean, matching n_IsEditing.
            if (cb_isEditing == null)
                cb_isEditing = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEditing);
            return cb_isEditing;
        }

        /// <summary>
        /// Runs when Java calls isEditing on an object whose managed class overrides it.
        /// DoNotTransfer is used because the `this` reference belongs to the calling JNI frame.
        /// Reading the virtual IsEditing then reaches the override.
        /// </summary>
        static bool n_IsEditing (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.IsEditing;
        }
#pragma warning restore 0169

        /// <summary>
        /// Whether the component is editing, asked of Java on every read. Nothing is cached on the
        /// managed side, so two reads can differ if the Java state changed in between.
        /// </summary>
        public virtual unsafe bool IsEditing {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='isEditing' and count(parameter)=0]"
            [global::Android.Runtime.Register ("isEditing", "()Z", "GetIsEditingHandler")]
            get {
                const string __id = "isEditing.()Z";
                // The argument pointer is null because the Java method takes no parameters.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            }
        }

        /// <summary>
        /// Delegate cache for addButtonClickListener callbacks from Java. It is created lazily and
        /// then kept for the life of the type.
        /// </summary>
        static Delegate? cb_addButtonClickListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_AnnotationButtonClickListener_;
#pragma warning disable 0169
        /// <summary>
        /// _JniMarshal_PPL_V means: environment, `this`, one reference argument and a void result,
        /// matching the n_ method below.
        /// </summary>
        static Delegate GetAddButtonClickListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_AnnotationButtonClickListener_Handler ()
        {
            if (cb_addButtonClickListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_AnnotationButtonClickListener_ == null)
                cb_addButtonClickListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_AnnotationButtonClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddButtonClickListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_AnnotationButtonClickListener_);
            return cb_addButtonClickListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_AnnotationButtonClickListener_;
        }

        /// <summary>
        /// Converts the Java listener back to a managed object before dispatch. If the Java object
        /// has no managed peer, it is wrapped in IAnnotationButtonClickListenerInvoker, the type
        /// named in the interface's Register attribute. The trailing `!` only silences nullability
        /// analysis; a null Java listener still arrives as null.
        /// </summary>
        static void n_AddButtonClickListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_AnnotationButtonClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_onMenuItemClickListener)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener? onMenuItemClickListener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener> (native_onMenuItemClickListener, JniHandleOwnership.DoNotTransfer)!;
            __this.AddButtonClickListener (onMenuItemClickListener);
        }
#pragma warning restore 0169

        /// <java-name>
        /// addButtonClickListener
        /// </java-name>
        [global::Android.Runtime.Register ("addButtonClickListener", "(Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$AnnotationButtonClickListener;)V", "GetAddButtonClickListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_AnnotationButtonClickListener_Handler")]
        public virtual unsafe void AddButtonClickListener (global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener? onMenuItemClickListener)
        {
            // Registers a click listener on the Java component. The listener's handle is passed as
            // is, so it must be a Java-backed object. The three click events call this with their
            // shared implementor.
            const string __id = "addButtonClickListener.(Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$AnnotationButtonClickListener;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null listener short-circuits to IntPtr.Zero before the cast. Otherwise the
                // cast to Java.Lang.Object reads the handle of the interface-typed argument.
                __args [0] = new JniArgumentValue ((onMenuItemClickListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onMenuItemClickListener).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Holds the listener wrapper until after the JNI call, even if that call throws.
                GC.KeepAlive (onMenuItemClickListener);
            }
        }

        /// <summary>
        /// Delegate cache for addOnPreBuildToolbarListener. It is reached through the handler name
        /// in that method's Register attribute.
        /// </summary>
        static Delegate? cb_addOnPreBuildToolbarListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnPreBuildToolbarListener_;
#pragma warning disable 0169
        /// <summary>
        /// Same lazy creation as the other handlers. A second call returns the delegate cached by
        /// the first.
        /// </summary>
        static Delegate GetAddOnPreBuildToolbarListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnPreBuildToolbarListener_Handler ()
        {
            if (cb_addOnPreBuildToolbarListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnPreBuildToolbarListener_ == null)
                cb_addOnPreBuildToolbarListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnPreBuildToolbarListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOnPreBuildToolbarListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnPreBuildToolbarListener_);
            return cb_addOnPreBuildToolbarListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnPreBuildToolbarListener_;
        }

        /// <summary>
        /// Java-to-managed entry for addOnPreBuildToolbarListener. It resolves both `this` and the
        /// listener without taking ownership of either JNI reference, then calls the virtual
        /// method.
        /// </summary>
        static void n_AddOnPreBuildToolbarListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnPreBuildToolbarListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnPreBuildToolbarListener? listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnPreBuildToolbarListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
            __this.AddOnPreBuildToolbarListener (listener);
        }
#pragma warning restore 0169

        /// <java-name>
        /// addOnPreBuildToolbarListener
        /// </java-name>
        [global::Android.Runtime.Register ("addOnPreBuildToolbarListener", "(Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$OnPreBuildToolbarListener;)V", "GetAddOnPreBuildToolbarListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnPreBuildToolbarListener_Handler")]
        public virtual unsafe void AddOnPreBuildToolbarListener (global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnPreBuildToolbarListener? listener)
        {
            // Registers a listener that Java calls with an AnnotationToolbarBuilder, as the
            // IOnPreBuildToolbarListener signature shows. The PreBuildToolbar event uses this to
            // register its implementor.
            const string __id = "addOnPreBuildToolbarListener.(Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$OnPreBuildToolbarListener;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Null reaches Java as a null reference. Any other listener must be Java-backed,
                // because its handle is read through the Java.Lang.Object cast.
                __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the listener reachable until Java has returned from the call.
                GC.KeepAlive (listener);
            }
        }

        /// <summary>
        /// Delegate cache for addOnToolbarChangedListener callbacks from Java.
        /// </summary>
        static Delegate? cb_addOnToolbarChangedListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnToolbarChangedListener_;
#pragma warning disable 0169
        static Delegate GetAddOnToolbarChangedListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnToolbarChangedListener_Handler ()
        {
            if (cb_addOnToolbarChangedListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnToolbarChangedListener_ == null)
                cb_addOnToolbarChangedListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnToolbarChangedListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOnToolbarChangedListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnToolbarChangedListener_);
            return cb_addOnToolbarChangedListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnToolbarChangedListener_;
        }

        /// <summary>
        /// Resolves the component and the Java listener as managed objects without owning their
        /// references, then calls the virtual AddOnToolbarChangedListener.
        /// </summary>
        static void n_AddOnToolbarChangedListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnToolbarChangedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnToolbarChangedListener? listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnToolbarChangedListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
            __this.AddOnToolbarChangedListener (listener);
        }
#pragma warning restore 0169

        /// <java-name>
        /// addOnToolbarChangedListener
        /// </java-name>
        [global::Android.Runtime.Register ("addOnToolbarChangedListener", "(Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$OnToolbarChangedListener;)V", "GetAddOnToolbarChangedListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnToolbarChangedListener_Handler")]
        public virtual unsafe void AddOnToolbarChangedListener (global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnToolbarChangedListener? listener)
        {
            // Registers a toolbar-changed listener on the Java component. ToolbarChanged's add
            // accessor calls this once per live implementor, not once per handler.
            const string __id = "addOnToolbarChangedListener.(Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$OnToolbarChangedListener;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // The finally block keeps the listener wrapper alive across the JNI call.
                GC.KeepAlive (listener);
            }
        }

        /// <summary>
        /// Delegate cache for addToolbarActionsRightOptionalContainer callbacks from Java.
        /// </summary>
        static Delegate? cb_addToolbarActionsRightOptionalContainer_Landroid_view_View_;
#pragma warning disable 0169
        /// <summary>
        /// _JniMarshal_PPL_V again: one reference argument, here a View, and no result.
        /// </summary>
        static Delegate GetAddToolbarActionsRightOptionalContainer_Landroid_view_View_Handler ()
        {
            if (cb_addToolbarActionsRightOptionalContainer_Landroid_view_View_ == null)
                cb_addToolbarActionsRightOptionalContainer_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddToolbarActionsRightOptionalContainer_Landroid_view_View_);
            return cb_addToolbarActionsRightOptionalContainer_Landroid_view_View_;
        }

        /// <summary>
        /// Converts the Java View to a managed wrapper, reusing an existing peer if one is
        /// registered, before calling the virtual method.
        /// </summary>
        static void n_AddToolbarActionsRightOptionalContainer_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Views.View? view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer)!;
            __this.AddToolbarActionsRightOptionalContainer (view);
        }
#pragma warning restore 0169

        /// <java-name>
        /// addToolbarActionsRightOptionalContainer
        /// </java-name>
        [global::Android.Runtime.Register ("addToolbarActionsRightOptionalContainer", "(Landroid/view/View;)V", "GetAddToolbarActionsRightOptionalContainer_Landroid_view_View_Handler")]
        public virtual unsafe void AddToolbarActionsRightOptionalContainer (global::Android.Views.View? view)
        {
            // Passes a View to Java's addToolbarActionsRightOptionalContainer. The signature
            // (Landroid/view/View;)V accepts any Android View.
            const string __id = "addToolbarActionsRightOptionalContainer.(Landroid/view/View;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null view becomes IntPtr.Zero, which Java receives as null.
                __args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the view wrapper alive until the Java call returns.
                GC.KeepAlive (view);
            }
        }

        /// <summary>
        /// Delegate cache for addToolbarLeftOptionalContainer callbacks from Java.
        /// </summary>
        static Delegate? cb_addToolbarLeftOptionalContainer_Landroid_view_View_;
#pragma warning disable 0169
        static Delegate GetAddToolbarLeftOptionalContainer_Landroid_view_View_Handler ()
        {
            if (cb_addToolbarLeftOptionalContainer_Landroid_view_View_ == null)
                cb_addToolbarLeftOptionalContainer_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddToolbarLeftOptionalContainer_Landroid_view_View_);
            return cb_addToolbarLeftOptionalContainer_Landroid_view_View_;
        }

        /// <summary>
        /// Converts the Java `this` and View into managed objects, then dispatches to the virtual
        /// AddToolbarLeftOptionalContainer so an override runs.
        /// </summary>
        static void n_AddToolbarLeftOptionalContainer_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Views.View? view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer)!;
            __this.AddToolbarLeftOptionalContainer (view);
        }
#pragma warning restore 0169

        /// <java-name>
        /// addToolbarLeftOptionalContainer
        /// </java-name>
        [global::Android.Runtime.Register ("addToolbarLeftOptionalContainer", "(Landroid/view/View;)V", "GetAddToolbarLeftOptionalContainer_Landroid_view_View_Handler")]
        public virtual unsafe void AddToolbarLeftOptionalContainer (global::Android.Views.View? view)
        {
            // Passes a View to Java's addToolbarLeftOptionalContainer. It has the same shape as
            // the right-side method, differing only in the Java member it targets.
            const string __id = "addToolbarLeftOptionalContainer.(Landroid/view/View;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // The finally block keeps the view wrapper alive across the call.
                GC.KeepAlive (view);
            }
        }

        /// <summary>
        /// Delegate cache for addToolbarOverlay callbacks from Java.
        /// </summary>
        static Delegate? cb_addToolbarOverlay_Landroid_view_View_;
#pragma warning disable 0169
        static Delegate GetAddToolbarOverlay_Landroid_view_View_Handler ()
        {
            if (cb_addToolbarOverlay_Landroid_view_View_ == null)
                cb_addToolbarOverlay_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddToolbarOverlay_Landroid_view_View_);
            return cb_addToolbarOverlay_Landroid_view_View_;
        }

        /// <summary>
        /// Converts the incoming overlay View and calls the virtual AddToolbarOverlay, so a managed
        /// override receives it.
        /// </summary>
        static void n_AddToolbarOverlay_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Views.View? view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer)!;
            __this.AddToolbarOverlay (view);
        }
#pragma warning restore 0169

        /// <java-name>
        /// addToolbarOverlay
        /// </java-name>
        [global::Android.Runtime.Register ("addToolbarOverlay", "(Landroid/view/View;)V", "GetAddToolbarOverlay_Landroid_view_View_Handler")]
        public virtual unsafe void AddToolbarOverlay (global::Android.Views.View? view)
        {
            // Hands an overlay View to Java's addToolbarOverlay. ClearToolbarOverlayView calls a
            // separate Java method and does not go through this one.
            const string __id = "addToolbarOverlay.(Landroid/view/View;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the overlay view reachable until Java returns.
                GC.KeepAlive (view);
            }
        }

        /// <summary>
        /// Delegate cache for buildRedactionApplyButton. _JniMarshal_PP_L means no arguments and a
        /// reference result.
        /// </summary>
        static Delegate? cb_buildRedactionApplyButton;
#pragma warning disable 0169
        static Delegate GetBuildRedactionApplyButtonHandler ()
        {
            if (cb_buildRedactionApplyButton == null)
                cb_buildRedactionApplyButton = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_BuildRedactionApplyButton);
            return cb_buildRedactionApplyButton;
        }

        /// <summary>
        /// Returns the override's button to Java as a new local JNI reference. A null result
        /// becomes IntPtr.Zero, which Java sees as null.
        /// </summary>
        static IntPtr n_BuildRedactionApplyButton (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.BuildRedactionApplyButton ());
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='buildRedactionApplyButton' and count(parameter)=0]"
        [global::Android.Runtime.Register ("buildRedactionApplyButton", "()Landroidx/appcompat/widget/AppCompatButton;", "GetBuildRedactionApplyButtonHandler")]
        public virtual unsafe global::AndroidX.AppCompat.Widget.AppCompatButton? BuildRedactionApplyButton ()
        {
            // Name and signature of the Java builder method, which takes no arguments and returns
            // an AppCompatButton.
            const string __id = "buildRedactionApplyButton.()Landroidx/appcompat/widget/AppCompatButton;";
            // The returned reference is a local one owned by this frame.
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            // TransferLocalRef lets GetObject take over and release that local reference. If the
            // button already has a managed peer, that peer is returned; otherwise a new
            // AppCompatButton wrapper is made. A null Java result gives null.
            return global::Java.Lang.Object.GetObject<global::AndroidX.AppCompat.Widget.AppCompatButton> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Delegate cache for clearOptionalToolbarContainer. It takes no arguments and returns
        /// nothing, hence _JniMarshal_PP_V.
        /// </summary>
        static Delegate? cb_clearOptionalToolbarContainer;
#pragma warning disable 0169
        static Delegate GetClearOptionalToolbarContainerHandler ()
        {
            if (cb_clearOptionalToolbarContainer == null)
                cb_clearOptionalToolbarContainer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ClearOptionalToolbarContainer);
            return cb_clearOptionalToolbarContainer;
        }

        /// <summary>
        /// Java-to-managed entry that only resolves `this` and calls the virtual
        /// ClearOptionalToolbarContainer, so an override runs.
        /// </summary>
        static void n_ClearOptionalToolbarContainer (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.ClearOptionalToolbarContainer ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='clearOptionalToolbarContainer' and count(parameter)=0]"
        [global::Android.Runtime.Register ("clearOptionalToolbarContainer", "()V", "GetClearOptionalToolbarContainerHandler")]
        public virtual unsafe void ClearOptionalToolbarContainer ()
        {
            // Asks Java to clear its optional toolbar container. Which views that removes is
            // decided entirely on the Java side.
            const string __id = "clearOptionalToolbarContainer.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Delegate cache for clearState callbacks from Java.
        /// </summary>
        static Delegate? cb_clearState;
#pragma warning disable 0169
        static Delegate GetClearStateHandler ()
        {
            if (cb_clearState == null)
                cb_clearState = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ClearState);
            return cb_clearState;
        }

        /// <summary>
        /// Dispatches Java's clearState to the managed virtual ClearState on the peer for `this`.
        /// </summary>
        static void n_ClearState (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.ClearState ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='clearState' and count(parameter)=0]"
        [global::Android.Runtime.Register ("clearState", "()V", "GetClearStateHandler")]
        public virtual unsafe void ClearState ()
        {
            // Asks Java to clear the component's state. It takes no arguments, so null is passed
            // as the argument pointer.
            const string __id = "clearState.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Delegate cache for clearToolbarOverlayView callbacks from Java.
        /// </summary>
        static Delegate? cb_clearToolbarOverlayView;
#pragma warning disable 0169
        static Delegate GetClearToolbarOverlayViewHandler ()
        {
            if (cb_clearToolbarOverlayView == null)
                cb_clearToolbarOverlayView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ClearToolbarOverlayView);
            return cb_clearToolbarOverlayView;
        }

        /// <summary>
        /// Resolves the peer without owning the reference and calls the virtual
        /// ClearToolbarOverlayView.
        /// </summary>
        static void n_ClearToolbarOverlayView (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.ClearToolbarOverlayView ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='clearToolbarOverlayView' and count(parameter)=0]"
        [global::Android.Runtime.Register ("clearToolbarOverlayView", "()V", "GetClearToolbarOverlayViewHandler")]
        public virtual unsafe void ClearToolbarOverlayView ()
        {
            // Asks Java to clear the toolbar overlay view. No managed state is touched; only the
            // Java object changes.
            const string __id = "clearToolbarOverlayView.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Delegate cache for closeEditToolbar callbacks from Java.
        /// </summary>
        static Delegate? cb_closeEditToolbar;
#pragma warning disable 0169
        static Delegate GetCloseEditToolbarHandler ()
        {
            if (cb_closeEditToolbar == null)
                cb_closeEditToolbar = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CloseEditToolbar);
            return cb_closeEditToolbar;
        }

        /// <summary>
        /// Dispatches Java's closeEditToolbar to the managed virtual CloseEditToolbar.
        /// </summary>
        static void n_CloseEditToolbar (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.CloseEditToolbar ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='closeEditToolbar' and count(parameter)=0]"
        [global::Android.Runtime.Register ("closeEditToolbar", "()V", "GetCloseEditToolbarHandler")]
        public virtual unsafe void CloseEditToolbar ()
        {
            // Asks Java to close the edit toolbar. It is a separate Java member from the three
            // showEditToolbar overloads further down.
            const string __id = "closeEditToolbar.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Delegate cache for createEditToolbar, whose result is a reference (_JniMarshal_PP_L).
        /// </summary>
        static Delegate? cb_createEditToolbar;
#pragma warning disable 0169
        static Delegate GetCreateEditToolbarHandler ()
        {
            if (cb_createEditToolbar == null)
                cb_createEditToolbar = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_CreateEditToolbar);
            return cb_createEditToolbar;
        }

        /// <summary>
        /// Returns the override's edit toolbar to Java as a new local reference. Null becomes a
        /// zero handle.
        /// </summary>
        static IntPtr n_CreateEditToolbar (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.CreateEditToolbar ());
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='createEditToolbar' and count(parameter)=0]"
        [global::Android.Runtime.Register ("createEditToolbar", "()Lcom/pdftron/pdf/widget/toolbar/component/view/SingleButtonToolbar;", "GetCreateEditToolbarHandler")]
        protected virtual unsafe global::pdftron.PDF.Widget.Toolbar.Component.View.SingleButtonToolbar? CreateEditToolbar ()
        {
            // Protected, so only this class and its subclasses can request a new edit toolbar. The
            // return type is the same SingleButtonToolbar type that the MEditToolbar field holds.
            const string __id = "createEditToolbar.()Lcom/pdftron/pdf/widget/toolbar/component/view/SingleButtonToolbar;";
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            // Same ownership rule as BuildRedactionApplyButton: the local result reference is
            // taken over and released by GetObject.
            return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.View.SingleButtonToolbar> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Delegate cache for hide. _JniMarshal_PPZ_V means one boolean argument and no result.
        /// </summary>
        static Delegate? cb_hide_Z;
#pragma warning disable 0169
        static Delegate GetHide_ZHandler ()
        {
            if (cb_hide_Z == null)
                cb_hide_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_Hide_Z);
            return cb_hide_Z;
        }

        /// <summary>
        /// The boolean arrives as a plain bool and needs no conversion or lifetime handling before
        /// reaching the virtual Hide.
        /// </summary>
        static void n_Hide_Z (IntPtr jnienv, IntPtr native__this, bool animated)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.Hide (animated);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='hide' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [global::Android.Runtime.Register ("hide", "(Z)V", "GetHide_ZHandler")]
        public virtual unsafe void Hide (bool animated)
        {
            // Name and signature of Java's hide, which takes one boolean and returns void.
            const string __id = "hide.(Z)V";
            // No try/finally is needed: the only argument is a primitive, so there is no wrapper
            // to keep alive and no local reference to delete.
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (animated);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Delegate cache for inflateWithBuilder callbacks from Java.
        /// </summary>
        static Delegate? cb_inflateWithBuilder_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_;
#pragma warning disable 0169
        static Delegate GetInflateWithBuilder_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_Handler ()
        {
            if (cb_inflateWithBuilder_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_ == null)
                cb_inflateWithBuilder_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InflateWithBuilder_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_);
            return cb_inflateWithBuilder_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_;
        }

        /// <summary>
        /// Converts the Java builder to a managed AnnotationToolbarBuilder without owning its
        /// reference, then calls the virtual InflateWithBuilder.
        /// </summary>
        static void n_InflateWithBuilder_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_builder)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::pdftron.PDF.Widget.Toolbar.Builder.AnnotationToolbarBuilder? builder = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Builder.AnnotationToolbarBuilder> (native_builder, JniHandleOwnership.DoNotTransfer)!;
            __this.InflateWithBuilder (builder);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='inflateWithBuilder' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.widget.toolbar.builder.AnnotationToolbarBuilder']]"
        [global::Android.Runtime.Register ("inflateWithBuilder", "(Lcom/pdftron/pdf/widget/toolbar/builder/AnnotationToolbarBuilder;)V", "GetInflateWithBuilder_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_Handler")]
        public virtual unsafe void InflateWithBuilder (global::pdftron.PDF.Widget.Toolbar.Builder.AnnotationToolbarBuilder? builder)
        {
            // Hands a builder to Java's inflateWithBuilder. AnnotationToolbarBuilder is a class
            // type, so its handle is read directly; null is sent as a null reference.
            const string __id = "inflateWithBuilder.(Lcom/pdftron/pdf/widget/toolbar/builder/AnnotationToolbarBuilder;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((builder == null) ? IntPtr.Zero : builder.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the builder wrapper alive until Java has finished with the call.
                GC.KeepAlive (builder);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/field[@name='mAnnotationToolbarView']"
        [Register ("mAnnotationToolbarView")]
        protected pdftron.PDF.Widget.Toolbar.Component.View.AnnotationToolbarView? MAnnotationToolbarView {
            // Reads the protected Java field on each access. The local reference from
            // GetObjectValue goes to GetObject with TransferLocalRef, which releases it after
            // finding or creating the wrapper.
            get {
                const string __id = "mAnnotationToolbarView.Lcom/pdftron/pdf/widget/toolbar/component/view/AnnotationToolbarView;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return global::Java.Lang.Object.GetObject<pdftron.PDF.Widget.Toolbar.Component.View.AnnotationToolbarView> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            // ToLocalJniHandle makes a temporary local reference to the value, or zero for null.
            // Once the store is done, the Java field holds its own reference. The finally deletes
            // the temporary, so repeated writes do not fill the JNI local reference table.
            set {
                const string __id = "mAnnotationToolbarView.Lcom/pdftron/pdf/widget/toolbar/component/view/AnnotationToolbarView;";
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/field[@name='mAnnotationToolbarViewModel']"
        [Register ("mAnnotationToolbarViewModel")]
        protected pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarViewModel? MAnnotationToolbarViewModel {
            // Reads the view-model field from Java. The result is a managed
            // AnnotationToolbarViewModel wrapper, or null when the field is null.
            get {
                const string __id = "mAnnotationToolbarViewModel.Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarViewModel;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return global::Java.Lang.Object.GetObject<pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarViewModel> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            // Stores a new view model in the Java field. The temporary local reference is released
            // in the finally block even if SetValue throws.
            set {
                const string __id = "mAnnotationToolbarViewModel.Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarViewModel;";
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/field[@name='mCompactMode']"
        [Register ("mCompactMode")]
        protected bool MCompactMode {
            // Primitive boolean field read and written by name and signature. No references are
            // created, so nothing needs releasing.
            get {
                const string __id = "mCompactMode.Z";
                return _members.InstanceFields.GetBooleanValue (__id, this);
            }
            // Writes the boolean straight into the Java field. This does not call setCompactMode,
            // so any side effects of that method do not happen here.
            set {
                const string __id = "mCompactMode.Z";
                _members.InstanceFields.SetValue (__id, this, value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/field[@name='mContext']"
        [Register ("mContext")]
        protected global::Android.Content.Context? MContext {
            // Reads the Java Context field and returns its managed wrapper, reusing an existing
            // peer when there is one.
            get {
                const string __id = "mContext.Landroid/content/Context;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            // Writes the Context field through a temporary local reference that is deleted right
            // after the store.
            set {
                const string __id = "mContext.Landroid/content/Context;";
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/field[@name='mCurrentToolbarTag']"
        [Register ("mCurrentToolbarTag")]
        protected string? MCurrentToolbarTag {
            // The field holds a java.lang.String. Reading converts it to a managed string and
            // takes over the local reference; a null field gives null.
            get {
                const string __id = "mCurrentToolbarTag.Ljava/lang/String;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            // JNIEnv.NewString makes a Java string from the managed value. Its local reference is
            // deleted after the store, because the field now references the Java string itself.
            set {
                const string __id = "mCurrentToolbarTag.Ljava/lang/String;";
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/field[@name='mEditToolbar']"
        [Register ("mEditToolbar")]
        protected pdftron.PDF.Widget.Toolbar.Component.View.SingleButtonToolbar? MEditToolbar {
            // Reads the edit toolbar field, the same SingleButtonToolbar type that
            // CreateEditToolbar returns.
            get {
                const string __id = "mEditToolbar.Lcom/pdftron/pdf/widget/toolbar/component/view/SingleButtonToolbar;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return global::Java.Lang.Object.GetObject<pdftron.PDF.Widget.Toolbar.Component.View.SingleButtonToolbar> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            // Writes the edit toolbar field and then releases the temporary local reference.
            set {
                const string __id = "mEditToolbar.Lcom/pdftron/pdf/widget/toolbar/component/view/SingleButtonToolbar;";
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/field[@name='mEditToolbarImpl']"
        [Register ("mEditToolbarImpl")]
        protected pdftron.PDF.Controls.EditToolbarImpl? MEditToolbarImpl {
            // Reads the EditToolbarImpl field and wraps it as a managed object, or returns null
            // when it is unset.
            get {
                const string __id = "mEditToolbarImpl.Lcom/pdftron/pdf/controls/EditToolbarImpl;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.EditToolbarImpl> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            // Stores an EditToolbarImpl in the Java field, following the same temporary-reference
            // pattern as the other object fields.
            set {
                const string __id = "mEditToolbarImpl.Lcom/pdftron/pdf/controls/EditToolbarImpl;";
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/field[@name='mForceSameNextToolMode']"
        [Register ("mForceSameNextToolMode")]
        protected bool MForceSameNextToolMode {
            // Boolean field accessed directly. Like MCompactMode, it bypasses any Java setter.
            get {
                const string __id = "mForceSameNextToolMode.Z";
                return _members.InstanceFields.GetBooleanValue (__id, this);
            }
            set {
                const string __id = "mForceSameNextToolMode.Z";
                _members.InstanceFields.SetValue (__id, this, value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/field[@name='mLifecycleOwner']"
        [Register ("mLifecycleOwner")]
        protected global::AndroidX.Lifecycle.ILifecycleOwner? MLifecycleOwner {
            // The field is typed as the LifecycleOwner interface. GetObject returns an existing
            // managed peer, or an interface wrapper when the Java object has none.
            get {
                const string __id = "mLifecycleOwner.Landroidx/lifecycle/LifecycleOwner;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.ILifecycleOwner> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            // Converts the owner to a local JNI reference, stores it and deletes the local
            // reference.
            set {
                const string __id = "mLifecycleOwner.Landroidx/lifecycle/LifecycleOwner;";
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/field[@name='mNavigationIcon']"
        [Register ("mNavigationIcon")]
        protected int MNavigationIcon {
            get {
                const string __id = "mNavigationIcon.I";
                return _members.InstanceFields.GetInt32Value (__id, this);
            }
            set {
                // Stores the int as is. SetNavigationIcon is a separate Java call and is not made
                // here.
                const string __id = "mNavigationIcon.I";
                _members.InstanceFields.SetValue (__id, this, value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/field[@name='mNavigationIconVisible']"
        [Register ("mNavigationIconVisible")]
        protected bool MNavigationIconVisible {
            // Boolean field read and written without any JNI reference handling.
            get {
                const string __id = "mNavigationIconVisible.Z";
                return _members.InstanceFields.GetBooleanValue (__id, this);
            }
            set {
                const string __id = "mNavigationIconVisible.Z";
                _members.InstanceFields.SetValue (__id, this, value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/field[@name='mPresetBarViewModel']"
        [Register ("mPresetBarViewModel")]
        protected pdftron.PDF.Widget.Preset.Component.PresetBarViewModel? MPresetBarViewModel {
            // Reads the preset bar view model the component holds, as set by the constructor or by
            // this property's setter.
            get {
                const string __id = "mPresetBarViewModel.Lcom/pdftron/pdf/widget/preset/component/PresetBarViewModel;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return global::Java.Lang.Object.GetObject<pdftron.PDF.Widget.Preset.Component.PresetBarViewModel> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            // Writes the preset bar view model field through a short-lived local reference.
            set {
                const string __id = "mPresetBarViewModel.Lcom/pdftron/pdf/widget/preset/component/PresetBarViewModel;";
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/field[@name='mSelectedToolMode']"
        [Register ("mSelectedToolMode")]
        protected pdftron.PDF.Tools.ToolManager.ToolMode? MSelectedToolMode {
            // Reads the selected tool mode field and returns its managed wrapper, or null when
            // none is stored.
            get {
                const string __id = "mSelectedToolMode.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.ToolManager.ToolMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            // Stores a tool mode in the Java field. Null clears it to a Java null.
            set {
                const string __id = "mSelectedToolMode.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;";
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/field[@name='mToolManagerViewModel']"
        [Register ("mToolManagerViewModel")]
        protected ToolManagerViewModel? MToolManagerViewModel {
            // Reads the ToolManagerViewModel field as a managed wrapper.
            get {
                const string __id = "mToolManagerViewModel.Lcom/pdftron/pdf/widget/toolbar/ToolManagerViewModel;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return global::Java.Lang.Object.GetObject<ToolManagerViewModel> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            // Writes the ToolManagerViewModel field and then deletes the temporary local
            // reference.
            set {
                const string __id = "mToolManagerViewModel.Lcom/pdftron/pdf/widget/toolbar/ToolManagerViewModel;";
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/field[@name='mToolbarItemIdMap']"
        [Register ("mToolbarItemIdMap")]
        protected System.Collections.IDictionary? MToolbarItemIdMap {
            // The Java field is a HashMap. JavaDictionary wraps it as a non-generic IDictionary,
            // so keys and values come back untyped and the caller must cast them. A null field
            // yields null.
            get {
                const string __id = "mToolbarItemIdMap.Ljava/util/HashMap;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return global::Android.Runtime.JavaDictionary.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            // JavaDictionary.ToLocalJniHandle turns the managed dictionary into a Java map
            // reference for the store. As with the other object fields, the temporary local
            // reference is deleted afterwards.
            set {
                const string __id = "mToolbarItemIdMap.Ljava/util/HashMap;";
                IntPtr native_value = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Delegate cache for rememberLastUsedTool, which takes one boolean.
        /// </summary>
        static Delegate? cb_rememberLastUsedTool_Z;
#pragma warning disable 0169
        static Delegate GetRememberLastUsedTool_ZHandler ()
        {
            if (cb_rememberLastUsedTool_Z == null)
                cb_rememberLastUsedTool_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_RememberLastUsedTool_Z);
            return cb_rememberLastUsedTool_Z;
        }

        /// <summary>
        /// Forwards the boolean from Java to the virtual RememberLastUsedTool on the managed peer.
        /// </summary>
        static void n_RememberLastUsedTool_Z (IntPtr jnienv, IntPtr native__this, bool lastUsedTool)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.RememberLastUsedTool (lastUsedTool);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='rememberLastUsedTool' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [global::Android.Runtime.Register ("rememberLastUsedTool", "(Z)V", "GetRememberLastUsedTool_ZHandler")]
        public virtual unsafe void RememberLastUsedTool (bool lastUsedTool)
        {
            // Sends the boolean to Java's rememberLastUsedTool. Nothing is recorded on the managed
            // side.
            const string __id = "rememberLastUsedTool.(Z)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (lastUsedTool);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Delegate cache for removeButtonClickListener callbacks from Java.
        /// </summary>
        static Delegate? cb_removeButtonClickListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_AnnotationButtonClickListener_;
#pragma warning disable 0169
        static Delegate GetRemoveButtonClickListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_AnnotationButtonClickListener_Handler ()
        {
            if (cb_removeButtonClickListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_AnnotationButtonClickListener_ == null)
                cb_removeButtonClickListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_AnnotationButtonClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveButtonClickListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_AnnotationButtonClickListener_);
            return cb_removeButtonClickListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_AnnotationButtonClickListener_;
        }

        /// <summary>
        /// Resolves the component and the listener without owning their references, then calls the
        /// virtual RemoveButtonClickListener.
        /// </summary>
        static void n_RemoveButtonClickListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_AnnotationButtonClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_onMenuItemClickListener)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener? onMenuItemClickListener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener> (native_onMenuItemClickListener, JniHandleOwnership.DoNotTransfer)!;
            __this.RemoveButtonClickListener (onMenuItemClickListener);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='removeButtonClickListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.widget.toolbar.component.AnnotationToolbarComponent.AnnotationButtonClickListener']]"
        [global::Android.Runtime.Register ("removeButtonClickListener", "(Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$AnnotationButtonClickListener;)V", "GetRemoveButtonClickListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_AnnotationButtonClickListener_Handler")]
        public virtual unsafe void RemoveButtonClickListener (global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener? onMenuItemClickListener)
        {
            // Unregisters a click listener from the Java component. To undo an earlier
            // AddButtonClickListener, pass the same object, which is what the click events' remove
            // accessors do with their implementor.
            const string __id = "removeButtonClickListener.(Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$AnnotationButtonClickListener;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Null is sent to Java as a null reference. Any other listener must be Java-backed
                // for the cast to succeed.
                __args [0] = new JniArgumentValue ((onMenuItemClickListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onMenuItemClickListener).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the listener wrapper alive across the JNI call.
                GC.KeepAlive (onMenuItemClickListener);
            }
        }

        /// <summary>
        /// Delegate cache for removeOnPreBuildToolbarListener callbacks from Java.
        /// </summary>
        static Delegate? cb_removeOnPreBuildToolbarListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnPreBuildToolbarListener_;
#pragma warning disable 0169
        static Delegate GetRemoveOnPreBuildToolbarListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnPreBuildToolbarListener_Handler ()
        {
            if (cb_removeOnPreBuildToolbarListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnPreBuildToolbarListener_ == null)
                cb_removeOnPreBuildToolbarListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnPreBuildToolbarListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOnPreBuildToolbarListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnPreBuildToolbarListener_);
            return cb_removeOnPreBuildToolbarListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnPreBuildToolbarListener_;
        }

        /// <summary>
        /// Converts both references to managed objects and dispatches to the virtual
        /// RemoveOnPreBuildToolbarListener.
        /// </summary>
        static void n_RemoveOnPreBuildToolbarListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnPreBuildToolbarListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnPreBuildToolbarListener? listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnPreBuildToolbarListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
            __this.RemoveOnPreBuildToolbarListener (listener);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='removeOnPreBuildToolbarListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.widget.toolbar.component.AnnotationToolbarComponent.OnPreBuildToolbarListener']]"
        [global::Android.Runtime.Register ("removeOnPreBuildToolbarListener", "(Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$OnPreBuildToolbarListener;)V", "GetRemoveOnPreBuildToolbarListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnPreBuildToolbarListener_Handler")]
        public virtual unsafe void RemoveOnPreBuildToolbarListener (global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnPreBuildToolbarListener? listener)
        {
            // Unregisters a pre-build listener. The PreBuildToolbar event calls this only once its
            // implementor has no handlers left.
            const string __id = "removeOnPreBuildToolbarListener.(Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$OnPreBuildToolbarListener;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // The finally block keeps the listener reachable until Java returns.
                GC.KeepAlive (listener);
            }
        }

        /// <summary>
        /// Delegate cache for removeOnToolbarChangedListener callbacks from Java.
        /// </summary>
        static Delegate? cb_removeOnToolbarChangedListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnToolbarChangedListener_;
#pragma warning disable 0169
        static Delegate GetRemoveOnToolbarChangedListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnToolbarChangedListener_Handler ()
        {
            if (cb_removeOnToolbarChangedListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnToolbarChangedListener_ == null)
                cb_removeOnToolbarChangedListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnToolbarChangedListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOnToolbarChangedListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnToolbarChangedListener_);
            return cb_removeOnToolbarChangedListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnToolbarChangedListener_;
        }

        /// <summary>
        /// Dispatches Java's removeOnToolbarChangedListener to the managed virtual method, with the
        /// listener converted to its managed type.
        /// </summary>
        static void n_RemoveOnToolbarChangedListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnToolbarChangedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnToolbarChangedListener? listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnToolbarChangedListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
            __this.RemoveOnToolbarChangedListener (listener);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='removeOnToolbarChangedListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.widget.toolbar.component.AnnotationToolbarComponent.OnToolbarChangedListener']]"
        [global::Android.Runtime.Register ("removeOnToolbarChangedListener", "(Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$OnToolbarChangedListener;)V", "GetRemoveOnToolbarChangedListener_Lcom_pdftron_pdf_widget_toolbar_component_AnnotationToolbarComponent_OnToolbarChangedListener_Handler")]
        public virtual unsafe void RemoveOnToolbarChangedListener (global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnToolbarChangedListener? listener)
        {
            // Unregisters a toolbar-changed listener. ToolbarChanged's remove accessor uses it
            // after the implementor's last handler is gone.
            const string __id = "removeOnToolbarChangedListener.(Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$OnToolbarChangedListener;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the listener wrapper alive until the call completes.
                GC.KeepAlive (listener);
            }
        }

        /// <summary>
        /// Delegate cache for selectToolbarButton. _JniMarshal_PPI_V means one int argument.
        /// </summary>
        static Delegate? cb_selectToolbarButton_I;
#pragma warning disable 0169
        static Delegate GetSelectToolbarButton_IHandler ()
        {
            if (cb_selectToolbarButton_I == null)
                cb_selectToolbarButton_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SelectToolbarButton_I);
            return cb_selectToolbarButton_I;
        }

        /// <summary>
        /// The int button id crosses JNI unchanged and is passed straight to the virtual
        /// SelectToolbarButton.
        /// </summary>
        static void n_SelectToolbarButton_I (IntPtr jnienv, IntPtr native__this, int buttonId)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SelectToolbarButton (buttonId);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='selectToolbarButton' and count(parameter)=1 and parameter[1][@type='int']]"
        [global::Android.Runtime.Register ("selectToolbarButton", "(I)V", "GetSelectToolbarButton_IHandler")]
        public virtual unsafe void SelectToolbarButton (int buttonId)
        {
            // Asks Java to select the button with this id. The id is not checked here, so an
            // unknown id is left for Java to handle.
            const string __id = "selectToolbarButton.(I)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (buttonId);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Delegate cache for setCompactMode callbacks from Java.
        /// </summary>
        static Delegate? cb_setCompactMode_Z;
#pragma warning disable 0169
        static Delegate GetSetCompactMode_ZHandler ()
        {
            if (cb_setCompactMode_Z == null)
                cb_setCompactMode_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetCompactMode_Z);
            return cb_setCompactMode_Z;
        }

        /// <summary>
        /// Forwards the boolean to the virtual SetCompactMode so an override receives it.
        /// </summary>
        static void n_SetCompactMode_Z (IntPtr jnienv, IntPtr native__this, bool compactMode)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetCompactMode (compactMode);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='setCompactMode' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [global::Android.Runtime.Register ("setCompactMode", "(Z)V", "GetSetCompactMode_ZHandler")]
        public virtual unsafe void SetCompactMode (bool compactMode)
        {
            // Calls Java's setCompactMode. The protected MCompactMode property instead writes the
            // Java field directly without going through this method.
            const string __id = "setCompactMode.(Z)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (compactMode);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Delegate cache for setEmptyToolText, which takes an int.
        /// </summary>
        static Delegate? cb_setEmptyToolText_I;
#pragma warning disable 0169
        static Delegate GetSetEmptyToolText_IHandler ()
        {
            if (cb_setEmptyToolText_I == null)
                cb_setEmptyToolText_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetEmptyToolText_I);
            return cb_setEmptyToolText_I;
        }

        /// <summary>
        /// Passes the int from Java through unchanged to the virtual SetEmptyToolText.
        /// </summary>
        static void n_SetEmptyToolText_I (IntPtr jnienv, IntPtr native__this, int emptyText)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetEmptyToolText (emptyText);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='setEmptyToolText' and count(parameter)=1 and parameter[1][@type='int']]"
        [global::Android.Runtime.Register ("setEmptyToolText", "(I)V", "GetSetEmptyToolText_IHandler")]
        public virtual unsafe void SetEmptyToolText (int emptyText)
        {
            // emptyText is an int passed through unchanged, not a string. The signature is (I)V.
            const string __id = "setEmptyToolText.(I)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (emptyText);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Delegate cache for setEmptyToolTextOnClickListener callbacks from Java.
        /// </summary>
        static Delegate? cb_setEmptyToolTextOnClickListener_Landroid_view_View_OnClickListener_;
#pragma warning disable 0169
        static Delegate GetSetEmptyToolTextOnClickListener_Landroid_view_View_OnClickListener_Handler ()
        {
            if (cb_setEmptyToolTextOnClickListener_Landroid_view_View_OnClickListener_ == null)
                cb_setEmptyToolTextOnClickListener_Landroid_view_View_OnClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetEmptyToolTextOnClickListener_Landroid_view_View_OnClickListener_);
            return cb_setEmptyToolTextOnClickListener_Landroid_view_View_OnClickListener_;
        }

        /// <summary>
        /// Converts the Java click listener to View.IOnClickListener without owning it, then calls
        /// the virtual setter.
        /// </summary>
        static void n_SetEmptyToolTextOnClickListener_Landroid_view_View_OnClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Views.View.IOnClickListener? listener = global::Java.Lang.Object.GetObject<global::Android.Views.View.IOnClickListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
            __this.SetEmptyToolTextOnClickListener (listener);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='setEmptyToolTextOnClickListener' and count(parameter)=1 and parameter[1][@type='android.view.View.OnClickListener']]"
        [global::Android.Runtime.Register ("setEmptyToolTextOnClickListener", "(Landroid/view/View$OnClickListener;)V", "GetSetEmptyToolTextOnClickListener_Landroid_view_View_OnClickListener_Handler")]
        public virtual unsafe void SetEmptyToolTextOnClickListener (global::Android.Views.View.IOnClickListener? listener)
        {
            // Sets the click listener for the empty tool text on the Java side. A null listener is
            // sent as a Java null.
            const string __id = "setEmptyToolTextOnClickListener.(Landroid/view/View$OnClickListener;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The interface-typed listener is cast to Java.Lang.Object to read its handle, so
                // it must be Java-backed.
                __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the listener wrapper alive until Java returns.
                GC.KeepAlive (listener);
            }
        }

        /// <summary>
        /// Delegate cache for setEmptyToolTextVisible callbacks from Java.
        /// </summary>
        static Delegate? cb_setEmptyToolTextVisible_Z;
#pragma warning disable 0169
        static Delegate GetSetEmptyToolTextVisible_ZHandler ()
        {
            if (cb_setEmptyToolTextVisible_Z == null)
                cb_setEmptyToolTextVisible_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetEmptyToolTextVisible_Z);
            return cb_setEmptyToolTextVisible_Z;
        }

        /// <summary>
        /// Forwards the visibility flag from Java to the virtual SetEmptyToolTextVisible.
        /// </summary>
        static void n_SetEmptyToolTextVisible_Z (IntPtr jnienv, IntPtr native__this, bool visible)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetEmptyToolTextVisible (visible);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='setEmptyToolTextVisible' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [global::Android.Runtime.Register ("setEmptyToolTextVisible", "(Z)V", "GetSetEmptyToolTextVisible_ZHandler")]
        public virtual unsafe void SetEmptyToolTextVisible (bool visible)
        {
            // Passes the visibility flag to Java. It is a primitive, so no cleanup is needed.
            const string __id = "setEmptyToolTextVisible.(Z)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (visible);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Delegate cache for setItemEnabled. _JniMarshal_PPIZ_V means an int followed by a
        /// boolean.
        /// </summary>
        static Delegate? cb_setItemEnabled_IZ;
#pragma warning disable 0169
        static Delegate GetSetItemEnabled_IZHandler ()
        {
            if (cb_setItemEnabled_IZ == null)
                cb_setItemEnabled_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_V) n_SetItemEnabled_IZ);
            return cb_setItemEnabled_IZ;
        }

        /// <summary>
        /// Receives the button id and flag in signature order and passes them to the virtual
        /// SetItemEnabled.
        /// </summary>
        static void n_SetItemEnabled_IZ (IntPtr jnienv, IntPtr native__this, int buttonId, bool isEnabled)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetItemEnabled (buttonId, isEnabled);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='setItemEnabled' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
        [global::Android.Runtime.Register ("setItemEnabled", "(IZ)V", "GetSetItemEnabled_IZHandler")]
        public virtual unsafe void SetItemEnabled (int buttonId, bool isEnabled)
        {
            // Name and signature for Java's setItemEnabled: an int id then a boolean flag.
            const string __id = "setItemEnabled.(IZ)V";
            // Two slots, filled in the order of the Java signature (IZ). Java reads each slot by
            // position, not by type, so the id must stay in slot 0 and the flag in slot 1.
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (buttonId);
            __args [1] = new JniArgumentValue (isEnabled);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Delegate cache for setItemVisibility callbacks from Java.
        /// </summary>
        static Delegate? cb_setItemVisibility_IZ;
#pragma warning disable 0169
        static Delegate GetSetItemVisibility_IZHandler ()
        {
            if (cb_setItemVisibility_IZ == null)
                cb_setItemVisibility_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_V) n_SetItemVisibility_IZ);
            return cb_setItemVisibility_IZ;
        }

        /// <summary>
        /// Passes the button id and visibility from Java to the virtual SetItemVisibility.
        /// </summary>
        static void n_SetItemVisibility_IZ (IntPtr jnienv, IntPtr native__this, int buttonId, bool isVisible)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetItemVisibility (buttonId, isVisible);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='setItemVisibility' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
        [global::Android.Runtime.Register ("setItemVisibility", "(IZ)V", "GetSetItemVisibility_IZHandler")]
        public virtual unsafe void SetItemVisibility (int buttonId, bool isVisible)
        {
            // Same (IZ)V shape as setItemEnabled, but targets the Java setItemVisibility member.
            const string __id = "setItemVisibility.(IZ)V";
            // Slot order is id, then flag. For example, (5, false) puts 5 in slot 0 and false in
            // slot 1.
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (buttonId);
            __args [1] = new JniArgumentValue (isVisible);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Delegate cache for setNavigationIcon, which takes an int.
        /// </summary>
        static Delegate? cb_setNavigationIcon_I;
#pragma warning disable 0169
        static Delegate GetSetNavigationIcon_IHandler ()
        {
            if (cb_setNavigationIcon_I == null)
                cb_setNavigationIcon_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetNavigationIcon_I);
            return cb_setNavigationIcon_I;
        }

        /// <summary>
        /// Forwards the int icon value from Java to the virtual SetNavigationIcon.
        /// </summary>
        static void n_SetNavigationIcon_I (IntPtr jnienv, IntPtr native__this, int icon)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetNavigationIcon (icon);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='setNavigationIcon' and count(parameter)=1 and parameter[1][@type='int']]"
        [global::Android.Runtime.Register ("setNavigationIcon", "(I)V", "GetSetNavigationIcon_IHandler")]
        public virtual unsafe void SetNavigationIcon (int icon)
        {
            // Sends the icon int to Java's setNavigationIcon. This is a method call, separate from
            // writing the MNavigationIcon field directly.
            const string __id = "setNavigationIcon.(I)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (icon);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Delegate cache for setNavigationIconProperty. _JniMarshal_PPII_V means two ints.
        /// </summary>
        static Delegate? cb_setNavigationIconProperty_II;
#pragma warning disable 0169
        static Delegate GetSetNavigationIconProperty_IIHandler ()
        {
            if (cb_setNavigationIconProperty_II == null)
                cb_setNavigationIconProperty_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_SetNavigationIconProperty_II);
            return cb_setNavigationIconProperty_II;
        }

        /// <summary>
        /// Passes paddingLeft and minWidth through in that order to the virtual method.
        /// </summary>
        static void n_SetNavigationIconProperty_II (IntPtr jnienv, IntPtr native__this, int paddingLeft, int minWidth)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetNavigationIconProperty (paddingLeft, minWidth);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='setNavigationIconProperty' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [global::Android.Runtime.Register ("setNavigationIconProperty", "(II)V", "GetSetNavigationIconProperty_IIHandler")]
        public virtual unsafe void SetNavigationIconProperty (int paddingLeft, int minWidth)
        {
            // Name and signature for Java's setNavigationIconProperty, which takes two ints.
            const string __id = "setNavigationIconProperty.(II)V";
            // Slot order follows the signature. For example, (16, 48) sends 16 as paddingLeft and
            // 48 as minWidth.
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (paddingLeft);
            __args [1] = new JniArgumentValue (minWidth);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Delegate cache for setNavigationIconVisible callbacks from Java.
        /// </summary>
        static Delegate? cb_setNavigationIconVisible_Z;
#pragma warning disable 0169
        static Delegate GetSetNavigationIconVisible_ZHandler ()
        {
            if (cb_setNavigationIconVisible_Z == null)
                cb_setNavigationIconVisible_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetNavigationIconVisible_Z);
            return cb_setNavigationIconVisible_Z;
        }

        /// <summary>
        /// Forwards the visibility flag to the virtual SetNavigationIconVisible.
        /// </summary>
        static void n_SetNavigationIconVisible_Z (IntPtr jnienv, IntPtr native__this, bool visible)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetNavigationIconVisible (visible);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='setNavigationIconVisible' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [global::Android.Runtime.Register ("setNavigationIconVisible", "(Z)V", "GetSetNavigationIconVisible_ZHandler")]
        public virtual unsafe void SetNavigationIconVisible (bool visible)
        {
            // Sends the flag to Java's setNavigationIconVisible. MNavigationIconVisible is the
            // separate direct field access.
            const string __id = "setNavigationIconVisible.(Z)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (visible);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Delegate cache for setToolModeFilter, which receives a Java Set.
        /// </summary>
        static Delegate? cb_setToolModeFilter_Ljava_util_Set_;
#pragma warning disable 0169
        static Delegate GetSetToolModeFilter_Ljava_util_Set_Handler ()
        {
            if (cb_setToolModeFilter_Ljava_util_Set_ == null)
                cb_setToolModeFilter_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetToolModeFilter_Ljava_util_Set_);
            return cb_setToolModeFilter_Ljava_util_Set_;
        }

        /// <summary>
        /// Wraps the incoming Java Set as an ICollection of ToolMode without taking over its
        /// reference, then calls the virtual SetToolModeFilter.
        /// </summary>
        static void n_SetToolModeFilter_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_disabledToolModes)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::System.Collections.Generic.ICollection<global::pdftron.PDF.Tools.ToolManager.ToolMode>? disabledToolModes = global::Android.Runtime.JavaSet<global::pdftron.PDF.Tools.ToolManager.ToolMode>.FromJniHandle (native_disabledToolModes, JniHandleOwnership.DoNotTransfer)!;
            __this.SetToolModeFilter (disabledToolModes);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='setToolModeFilter' and count(parameter)=1 and parameter[1][@type='java.util.Set&lt;com.pdftron.pdf.tools.ToolManager.ToolMode&gt;']]"
        [global::Android.Runtime.Register ("setToolModeFilter", "(Ljava/util/Set;)V", "GetSetToolModeFilter_Ljava_util_Set_Handler")]
        public virtual unsafe void SetToolModeFilter (global::System.Collections.Generic.ICollection<global::pdftron.PDF.Tools.ToolManager.ToolMode>? disabledToolModes)
        {
            // Name and signature for Java's setToolModeFilter. The signature names only
            // java.util.Set, so the element type is not part of the lookup.
            const string __id = "setToolModeFilter.(Ljava/util/Set;)V";
            // Converts the managed collection to a Java Set reference before the try block. The
            // finally deletes that local reference after the call, so it does not outlive this
            // method.
            IntPtr native_disabledToolModes = global::Android.Runtime.JavaSet<global::pdftron.PDF.Tools.ToolManager.ToolMode>.ToLocalJniHandle (disabledToolModes);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_disabledToolModes);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Deletes the temporary Set reference, then keeps the managed collection reachable
                // until this point.
                JNIEnv.DeleteLocalRef (native_disabledToolModes);
                GC.KeepAlive (disabledToolModes);
            }
        }

        /// <summary>
        /// Delegate cache for setToolRegionVisible callbacks from Java.
        /// </summary>
        static Delegate? cb_setToolRegionVisible_Z;
#pragma warning disable 0169
        static Delegate GetSetToolRegionVisible_ZHandler ()
        {
            if (cb_setToolRegionVisible_Z == null)
                cb_setToolRegionVisible_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetToolRegionVisible_Z);
            return cb_setToolRegionVisible_Z;
        }

        /// <summary>
        /// Forwards the flag from Java to the virtual SetToolRegionVisible.
        /// </summary>
        static void n_SetToolRegionVisible_Z (IntPtr jnienv, IntPtr native__this, bool visible)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetToolRegionVisible (visible);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='setToolRegionVisible' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [global::Android.Runtime.Register ("setToolRegionVisible", "(Z)V", "GetSetToolRegionVisible_ZHandler")]
        public virtual unsafe void SetToolRegionVisible (bool visible)
        {
            // Passes the tool-region visibility flag to Java unchanged.
            const string __id = "setToolRegionVisible.(Z)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (visible);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Delegate cache for setToolbarButtonVisibility. _JniMarshal_PPLZ_V means a reference
        /// followed by a boolean.
        /// </summary>
        static Delegate? cb_setToolbarButtonVisibility_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarButtonType_Z;
#pragma warning disable 0169
        static Delegate GetSetToolbarButtonVisibility_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarButtonType_ZHandler ()
        {
            if (cb_setToolbarButtonVisibility_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarButtonType_Z == null)
                cb_setToolbarButtonVisibility_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarButtonType_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_SetToolbarButtonVisibility_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarButtonType_Z);
            return cb_setToolbarButtonVisibility_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarButtonType_Z;
        }

        /// <summary>
        /// Converts the Java ToolbarButtonType without owning it and passes it with the boolean to
        /// the virtual method.
        /// </summary>
        static void n_SetToolbarButtonVisibility_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarButtonType_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_buttonType, bool visibility)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::pdftron.PDF.Widget.Toolbar.Builder.ToolbarButtonType? buttonType = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Builder.ToolbarButtonType> (native_buttonType, JniHandleOwnership.DoNotTransfer)!;
            __this.SetToolbarButtonVisibility (buttonType, visibility);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='setToolbarButtonVisibility' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.widget.toolbar.builder.ToolbarButtonType'] and parameter[2][@type='boolean']]"
        [global::Android.Runtime.Register ("setToolbarButtonVisibility", "(Lcom/pdftron/pdf/widget/toolbar/builder/ToolbarButtonType;Z)V", "GetSetToolbarButtonVisibility_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarButtonType_ZHandler")]
        public virtual unsafe void SetToolbarButtonVisibility (global::pdftron.PDF.Widget.Toolbar.Builder.ToolbarButtonType? buttonType, bool visibility)
        {
            // Name and signature for Java's setToolbarButtonVisibility, which takes a
            // ToolbarButtonType and a boolean.
            const string __id = "setToolbarButtonVisibility.(Lcom/pdftron/pdf/widget/toolbar/builder/ToolbarButtonType;Z)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // The button type is cast to Java.Lang.Object for its handle, and null becomes a
                // Java null. The boolean goes into the second slot.
                __args [0] = new JniArgumentValue ((buttonType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) buttonType).Handle);
                __args [1] = new JniArgumentValue (visibility);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Only the button type needs keeping alive; the boolean is a plain value.
                GC.KeepAlive (buttonType);
            }
        }

        /// <summary>
        /// Delegate cache for setToolbarHeight callbacks from Java.
        /// </summary>
        static Delegate? cb_setToolbarHeight_I;
#pragma warning disable 0169
        static Delegate GetSetToolbarHeight_IHandler ()
        {
            if (cb_setToolbarHeight_I == null)
                cb_setToolbarHeight_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetToolbarHeight_I);
            return cb_setToolbarHeight_I;
        }

        /// <summary>
        /// Forwards the int height from Java to the virtual SetToolbarHeight.
        /// </summary>
        static void n_SetToolbarHeight_I (IntPtr jnienv, IntPtr native__this, int height)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetToolbarHeight (height);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='setToolbarHeight' and count(parameter)=1 and parameter[1][@type='int']]"
        [global::Android.Runtime.Register ("setToolbarHeight", "(I)V", "GetSetToolbarHeight_IHandler")]
        public virtual unsafe void SetToolbarHeight (int height)
        {
            // height is a plain int passed unchanged. Any unit or range rule is decided by Java.
            const string __id = "setToolbarHeight.(I)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (height);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Delegate cache for show, which takes one boolean.
        /// </summary>
        static Delegate? cb_show_Z;
#pragma warning disable 0169
        static Delegate GetShow_ZHandler ()
        {
            if (cb_show_Z == null)
                cb_show_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_Show_Z);
            return cb_show_Z;
        }

        /// <summary>
        /// Passes the animation flag from Java to the virtual Show.
        /// </summary>
        static void n_Show_Z (IntPtr jnienv, IntPtr native__this, bool animated)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.Show (animated);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='show' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [global::Android.Runtime.Register ("show", "(Z)V", "GetShow_ZHandler")]
        public virtual unsafe void Show (bool animated)
        {
            // Name and signature for Java's show. It has the same (Z)V shape as hide, and
            // `animated` is forwarded as is.
            const string __id = "show.(Z)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (animated);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Delegate cache for the three-argument showEditToolbar. _JniMarshal_PPLLI_V means two
        /// references followed by an int.
        /// </summary>
        static Delegate? cb_showEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_I;
#pragma warning disable 0169
        static Delegate GetShowEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_IHandler ()
        {
            if (cb_showEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_I == null)
                cb_showEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_V) n_ShowEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_I);
            return cb_showEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_I;
        }

        /// <summary>
        /// Converts the tool mode and the annotation from Java, keeps pageNum as an int, and calls
        /// the three-argument overload.
        /// </summary>
        static void n_ShowEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_toolMode, IntPtr native_annot, int pageNum)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::pdftron.PDF.Tools.ToolManager.ToolMode? toolMode = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_toolMode, JniHandleOwnership.DoNotTransfer)!;
            pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer)!;
            __this.ShowEditToolbar (toolMode, annot, pageNum);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='showEditToolbar' and count(parameter)=3 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.ToolMode'] and parameter[2][@type='com.pdftron.pdf.Annot'] and parameter[3][@type='int']]"
        [global::Android.Runtime.Register ("showEditToolbar", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;Lcom/pdftron/pdf/Annot;I)V", "GetShowEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_IHandler")]
        public virtual unsafe void ShowEditToolbar (global::pdftron.PDF.Tools.ToolManager.ToolMode? toolMode, pdftronprivate.PDF.Annot? annot, int pageNum)
        {
            // Three-argument form: tool mode, annotation and page number, without the bundle or
            // the keep-annotating flag of the other overloads.
            const string __id = "showEditToolbar.(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;Lcom/pdftron/pdf/Annot;I)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue ((toolMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) toolMode).Handle);
                __args [1] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
                // The page number is passed as is. No range check is made on the managed side.
                __args [2] = new JniArgumentValue (pageNum);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                GC.KeepAlive (toolMode);
                // Both reference arguments are kept alive until Java returns; pageNum needs
                // nothing.
                GC.KeepAlive (annot);
            }
        }

        /// <summary>
        /// Delegate cache for the five-argument overload. _JniMarshal_PPLLILZ_V lists its arguments
        /// in order: reference, reference, int, reference, boolean.
        /// </summary>
        static Delegate? cb_showEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_ILandroid_os_Bundle_Z;
#pragma warning disable 0169
        static Delegate GetShowEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_ILandroid_os_Bundle_ZHandler ()
        {
            if (cb_showEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_ILandroid_os_Bundle_Z == null)
                cb_showEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_ILandroid_os_Bundle_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLILZ_V) n_ShowEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_ILandroid_os_Bundle_Z);
            return cb_showEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_ILandroid_os_Bundle_Z;
        }

        /// <summary>
        /// Converts the three reference arguments without owning them and passes all five values to
        /// the protected overload.
        /// </summary>
        static void n_ShowEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_ILandroid_os_Bundle_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_toolMode, IntPtr native_annot, int pageNum, IntPtr native_bundle, bool keepAnnotatingAfterDismiss)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::pdftron.PDF.Tools.ToolManager.ToolMode? toolMode = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_toolMode, JniHandleOwnership.DoNotTransfer)!;
            pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer)!;
            global::Android.OS.Bundle? bundle = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_bundle, JniHandleOwnership.DoNotTransfer)!;
            __this.ShowEditToolbar (toolMode, annot, pageNum, bundle, keepAnnotatingAfterDismiss);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='showEditToolbar' and count(parameter)=5 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.ToolMode'] and parameter[2][@type='com.pdftron.pdf.Annot'] and parameter[3][@type='int'] and parameter[4][@type='android.os.Bundle'] and parameter[5][@type='boolean']]"
        [global::Android.Runtime.Register ("showEditToolbar", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;Lcom/pdftron/pdf/Annot;ILandroid/os/Bundle;Z)V", "GetShowEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_ILandroid_os_Bundle_ZHandler")]
        protected virtual unsafe void ShowEditToolbar (global::pdftron.PDF.Tools.ToolManager.ToolMode? toolMode, pdftronprivate.PDF.Annot? annot, int pageNum, global::Android.OS.Bundle? bundle, bool keepAnnotatingAfterDismiss)
        {
            // Protected five-argument form, which adds a Bundle and the keepAnnotatingAfterDismiss
            // flag. Java selects it by the full signature, so the argument slots must stay in this
            // order.
            const string __id = "showEditToolbar.(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;Lcom/pdftron/pdf/Annot;ILandroid/os/Bundle;Z)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [5];
                __args [0] = new JniArgumentValue ((toolMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) toolMode).Handle);
                __args [1] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
                __args [2] = new JniArgumentValue (pageNum);
                // A null bundle is allowed here and reaches Java as a null reference.
                __args [3] = new JniArgumentValue ((bundle == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bundle).Handle);
                __args [4] = new JniArgumentValue (keepAnnotatingAfterDismiss);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                GC.KeepAlive (toolMode);
                GC.KeepAlive (annot);
                // Three reference wrappers are kept alive; the int and the boolean need no such
                // handling.
                GC.KeepAlive (bundle);
            }
        }

        /// <summary>
        /// Delegate cache for the four-argument overload. _JniMarshal_PPLLIZ_V means two
        /// references, an int and a boolean.
        /// </summary>
        static Delegate? cb_showEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_IZ;
#pragma warning disable 0169
        static Delegate GetShowEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_IZHandler ()
        {
            if (cb_showEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_IZ == null)
                cb_showEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLIZ_V) n_ShowEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_IZ);
            return cb_showEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_IZ;
        }

        /// <summary>
        /// Converts the tool mode and the annotation, then calls the four-argument ShowEditToolbar
        /// with the page number and flag unchanged.
        /// </summary>
        static void n_ShowEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_IZ (IntPtr jnienv, IntPtr native__this, IntPtr native_toolMode, IntPtr native_annot, int pageNum, bool keepAnnotatingAfterDismiss)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::pdftron.PDF.Tools.ToolManager.ToolMode? toolMode = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_toolMode, JniHandleOwnership.DoNotTransfer)!;
            pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer)!;
            __this.ShowEditToolbar (toolMode, annot, pageNum, keepAnnotatingAfterDismiss);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='showEditToolbar' and count(parameter)=4 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.ToolMode'] and parameter[2][@type='com.pdftron.pdf.Annot'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
        [global::Android.Runtime.Register ("showEditToolbar", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;Lcom/pdftron/pdf/Annot;IZ)V", "GetShowEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Lcom_pdftron_pdf_Annot_IZHandler")]
        public virtual unsafe void ShowEditToolbar (global::pdftron.PDF.Tools.ToolManager.ToolMode? toolMode, pdftronprivate.PDF.Annot? annot, int pageNum, bool keepAnnotatingAfterDismiss)
        {
            // Public four-argument form with the keep-annotating flag but no Bundle. It maps to a
            // different Java method from the protected five-argument one.
            const string __id = "showEditToolbar.(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;Lcom/pdftron/pdf/Annot;IZ)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue ((toolMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) toolMode).Handle);
                __args [1] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
                __args [2] = new JniArgumentValue (pageNum);
                // The flag goes into the last slot, matching the trailing Z in the signature.
                __args [3] = new JniArgumentValue (keepAnnotatingAfterDismiss);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                GC.KeepAlive (toolMode);
                GC.KeepAlive (annot);
            }
        }

        /// <summary>
        /// Delegate cache for slideIn callbacks from Java.
        /// </summary>
        static Delegate? cb_slideIn;
#pragma warning disable 0169
        static Delegate GetSlideInHandler ()
        {
            if (cb_slideIn == null)
                cb_slideIn = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SlideIn);
            return cb_slideIn;
        }

        /// <summary>
        /// Dispatches Java's slideIn to the managed virtual SlideIn.
        /// </summary>
        static void n_SlideIn (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SlideIn ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='slideIn' and count(parameter)=0]"
        [global::Android.Runtime.Register ("slideIn", "()V", "GetSlideInHandler")]
        public virtual unsafe void SlideIn ()
        {
            // Asks Java to slide the toolbar in. It takes no arguments and returns nothing.
            const string __id = "slideIn.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Delegate cache for slideOut callbacks from Java.
        /// </summary>
        static Delegate? cb_slideOut;
#pragma warning disable 0169
        static Delegate GetSlideOutHandler ()
        {
            if (cb_slideOut == null)
                cb_slideOut = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SlideOut);
            return cb_slideOut;
        }

        /// <summary>
        /// Dispatches Java's slideOut to the managed virtual SlideOut.
        /// </summary>
        static void n_SlideOut (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SlideOut ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='slideOut' and count(parameter)=0]"
        [global::Android.Runtime.Register ("slideOut", "()V", "GetSlideOutHandler")]
        public virtual unsafe void SlideOut ()
        {
            // Asks Java to slide the toolbar out. It is a separate member from hide, which takes
            // an animation flag.
            const string __id = "slideOut.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Delegate cache for updateToolbarState callbacks from Java.
        /// </summary>
        static Delegate? cb_updateToolbarState;
#pragma warning disable 0169
        static Delegate GetUpdateToolbarStateHandler ()
        {
            if (cb_updateToolbarState == null)
                cb_updateToolbarState = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_UpdateToolbarState);
            return cb_updateToolbarState;
        }

        /// <summary>
        /// Dispatches Java's updateToolbarState to the managed virtual method on the peer.
        /// </summary>
        static void n_UpdateToolbarState (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.UpdateToolbarState ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent']/method[@name='updateToolbarState' and count(parameter)=0]"
        [global::Android.Runtime.Register ("updateToolbarState", "()V", "GetUpdateToolbarStateHandler")]
        public virtual unsafe void UpdateToolbarState ()
        {
            // Asks Java to update the toolbar state. No managed state is read or changed here.
            const string __id = "updateToolbarState.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// C# event over the click listener's intercept callback. Adding a handler reuses the live
        /// implementor held in weak_implementor_AddButtonClickListener. If none is alive, it
        /// creates one and registers it with AddButtonClickListener. The handler is then combined
        /// into OnInterceptItemClickHandler.
        /// </summary>
        public event EventHandler<InterceptItemClickEventArgs> InterceptItemClick {
            add {
                global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener, global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListenerImplementor>(
                        ref weak_implementor_AddButtonClickListener,
                        __CreateIAnnotationButtonClickListenerImplementor,
                        AddButtonClickListener,
                        __h => __h.OnInterceptItemClickHandler += value);
            }
            // Removing detaches the handler. The implementor is unregistered with
            // RemoveButtonClickListener only when __IsEmpty reports that all three click-handler
            // fields are null. So removing this event's last handler leaves the Java listener in
            // place while PostItemClick or PreItemClick still have handlers.
            remove {
                global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener, global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListenerImplementor>(
                        ref weak_implementor_AddButtonClickListener,
                        global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListenerImplementor.__IsEmpty,
                        __v => RemoveButtonClickListener (__v),
                        __h => __h.OnInterceptItemClickHandler -= value);
            }
        }

        /// <summary>
        /// Shares the implementor and weak reference with InterceptItemClick. For example,
        /// subscribe to PreItemClick and then PostItemClick: the first call creates and registers
        /// one implementor, and the second finds it alive and only adds to OnPostItemClickHandler.
        /// </summary>
        public event EventHandler<PostItemClickEventArgs> PostItemClick {
            add {
                global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener, global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListenerImplementor>(
                        ref weak_implementor_AddButtonClickListener,
                        __CreateIAnnotationButtonClickListenerImplementor,
                        AddButtonClickListener,
                        __h => __h.OnPostItemClickHandler += value);
            }
            // Removes the handler from OnPostItemClickHandler. The Java listener is unregistered
            // only if the intercept and pre handlers are also empty.
            remove {
                global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener, global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListenerImplementor>(
                        ref weak_implementor_AddButtonClickListener,
                        global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListenerImplementor.__IsEmpty,
                        __v => RemoveButtonClickListener (__v),
                        __h => __h.OnPostItemClickHandler -= value);
            }
        }

        /// <summary>
        /// Third event over the same implementor, fed by the Java pre-click callback into
        /// OnPreItemClickHandler.
        /// </summary>
        public event EventHandler<PreItemClickEventArgs> PreItemClick {
            add {
                global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener, global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListenerImplementor>(
                        ref weak_implementor_AddButtonClickListener,
                        __CreateIAnnotationButtonClickListenerImplementor,
                        AddButtonClickListener,
                        __h => __h.OnPreItemClickHandler += value);
            }
            // Same removal rule as the other two click events, through the shared __IsEmpty check.
            remove {
                global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener, global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListenerImplementor>(
                        ref weak_implementor_AddButtonClickListener,
                        global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListenerImplementor.__IsEmpty,
                        __v => RemoveButtonClickListener (__v),
                        __h => __h.OnPreItemClickHandler -= value);
            }
        }

        /// <summary>
        /// Factory the event helper calls when no live implementor exists. Passing `this` makes the
        /// component the sender that every click handler receives.
        /// </summary>
        IAnnotationButtonClickListenerImplementor __CreateIAnnotationButtonClickListenerImplementor ()
        {
            return new IAnnotationButtonClickListenerImplementor (this);
        }

        /// <summary>
        /// Event form of the pre-build listener. The implementor has a single Handler field, so the
        /// Java listener is unregistered as soon as the last PreBuildToolbar handler is removed.
        /// </summary>
        public event EventHandler<PreBuildToolbarEventArgs> PreBuildToolbar {
            add {
                global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnPreBuildToolbarListener, global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnPreBuildToolbarListenerImplementor>(
                        ref weak_implementor_AddOnPreBuildToolbarListener,
                        __CreateIOnPreBuildToolbarListenerImplementor,
                        AddOnPreBuildToolbarListener,
                        __h => __h.Handler += value);
            }
            // Removes the handler and, when Handler becomes null, calls
            // RemoveOnPreBuildToolbarListener with the implementor.
            remove {
                global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnPreBuildToolbarListener, global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnPreBuildToolbarListenerImplementor>(
                        ref weak_implementor_AddOnPreBuildToolbarListener,
                        global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnPreBuildToolbarListenerImplementor.__IsEmpty,
                        __v => RemoveOnPreBuildToolbarListener (__v),
                        __h => __h.Handler -= value);
            }
        }

        /// <summary>
        /// Creates the pre-build implementor with this component as its sender.
        /// </summary>
        IOnPreBuildToolbarListenerImplementor __CreateIOnPreBuildToolbarListenerImplementor ()
        {
            return new IOnPreBuildToolbarListenerImplementor (this);
        }

        /// <summary>
        /// Event form of the toolbar-changed listener. The first subscription registers an
        /// implementor through AddOnToolbarChangedListener, and later ones reuse it while it is
        /// alive.
        /// </summary>
        public event EventHandler<ToolbarChangedEventArgs> ToolbarChanged {
            add {
                global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnToolbarChangedListener, global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnToolbarChangedListenerImplementor>(
                        ref weak_implementor_AddOnToolbarChangedListener,
                        __CreateIOnToolbarChangedListenerImplementor,
                        AddOnToolbarChangedListener,
                        __h => __h.Handler += value);
            }
            // Removes the handler. The implementor's own __IsEmpty decides when
            // RemoveOnToolbarChangedListener is called.
            remove {
                global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnToolbarChangedListener, global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnToolbarChangedListenerImplementor>(
                        ref weak_implementor_AddOnToolbarChangedListener,
                        global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnToolbarChangedListenerImplementor.__IsEmpty,
                        __v => RemoveOnToolbarChangedListener (__v),
                        __h => __h.Handler -= value);
            }
        }

        /// <summary>
        /// Creates the toolbar-changed implementor with this component as its sender.
        /// </summary>
        IOnToolbarChangedListenerImplementor __CreateIOnToolbarChangedListenerImplementor ()
        {
            return new IOnToolbarChangedListenerImplementor (this);
        }
    }
}
