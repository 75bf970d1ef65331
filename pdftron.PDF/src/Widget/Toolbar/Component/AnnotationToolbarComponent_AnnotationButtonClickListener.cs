/*
 * Describes the Java listener to which toolbar button clicks report in three steps (pre, intercept
 * and post), and bridges it in both directions. IAnnotationButtonClickListenerInvoker lets C# call
 * a Java implementation by looking up method IDs on that object's class, and its static n_ methods
 * let Java call a managed implementation. IAnnotationButtonClickListenerImplementor is the
 * Java-backed object that the component's click events register. It turns each callback into a C#
 * event raised with the component as sender, and for the intercept step it returns the Handled
 * value its handlers leave in InterceptItemClickEventArgs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Widget.Toolbar.Component {
    public partial class AnnotationToolbarComponent {

        // Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent.AnnotationButtonClickListener']"
        [Register ("com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$AnnotationButtonClickListener", "", "pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent/IAnnotationButtonClickListenerInvoker")]
        public partial interface IAnnotationButtonClickListener : IJavaObject, IJavaPeerable {

            // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent.AnnotationButtonClickListener']/method[@name='onInterceptItemClick' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.widget.toolbar.builder.ToolbarItem'] and parameter[2][@type='android.view.MenuItem']]"
            [Register ("onInterceptItemClick", "(Lcom/pdftron/pdf/widget/toolbar/builder/ToolbarItem;Landroid/view/MenuItem;)Z", "GetOnInterceptItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_Handler:pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent/IAnnotationButtonClickListenerInvoker, PDFViewCtrlTools")]
            bool OnInterceptItemClick (global::pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? p0, global::Android.Views.IMenuItem? p1);

            // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent.AnnotationButtonClickListener']/method[@name='onPostItemClick' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.widget.toolbar.builder.ToolbarItem'] and parameter[2][@type='android.view.MenuItem']]"
            [Register ("onPostItemClick", "(Lcom/pdftron/pdf/widget/toolbar/builder/ToolbarItem;Landroid/view/MenuItem;)V", "GetOnPostItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_Handler:pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent/IAnnotationButtonClickListenerInvoker, PDFViewCtrlTools")]
            void OnPostItemClick (global::pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? p0, global::Android.Views.IMenuItem? p1);

            // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent.AnnotationButtonClickListener']/method[@name='onPreItemClick' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.widget.toolbar.builder.ToolbarItem'] and parameter[2][@type='android.view.MenuItem']]"
            [Register ("onPreItemClick", "(Lcom/pdftron/pdf/widget/toolbar/builder/ToolbarItem;Landroid/view/MenuItem;)V", "GetOnPreItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_Handler:pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent/IAnnotationButtonClickListenerInvoker, PDFViewCtrlTools")]
            void OnPreItemClick (global::pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? p0, global::Android.Views.IMenuItem? p1);

        }

        /// <summary>
        /// Wraps a Java object that implements the click listener but has no managed class of its
        /// own, so C# code can call its three methods. DoNotGenerateAcw means no new Java class is
        /// made for this managed type.
        /// </summary>
        [global::Android.Runtime.Register ("com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$AnnotationButtonClickListener", DoNotGenerateAcw=true)]
        internal class IAnnotationButtonClickListenerInvoker : global::Java.Lang.Object, IAnnotationButtonClickListener {

            /// <summary>
            /// JNI handle of the listener interface, taken from the static member table. It is used
            /// only by Validate; method lookups use the per-instance class_ref instead.
            /// </summary>
            static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

            /// <summary>
            /// Exposes the interface's member table to the base object.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

            /// <summary>
            /// Global reference to the wrapped object's concrete Java class. It is created in the
            /// constructor and released in Dispose, and method IDs are looked up on it, so they
            /// resolve against the implementing class.
            /// </summary>
            IntPtr class_ref;

            [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass {
                // Reports the per-instance class, not the interface, as the threshold class.
                get { return class_ref; }
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Returns the managed object for a Java handle, typed as the listener interface.
            /// `transfer` decides whether the passed reference is taken over.
            /// </summary>
            public static IAnnotationButtonClickListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener> (handle, transfer);
            }

            /// <summary>
            /// Runs before the base constructor, because it is evaluated as the base-call argument.
            /// A handle to an object that does not implement the listener is rejected before the
            /// base takes it, and the message names that object's actual Java class.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.widget.toolbar.component.AnnotationToolbarComponent.AnnotationButtonClickListener"));
                return handle;
            }

            /// <summary>
            /// Deletes the global class reference once and zeroes the field, so a repeated Dispose
            /// skips the delete. The base class then disposes the object itself.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// GetObjectClass returns a local reference that is valid only in the current native
            /// frame. It is promoted to a global reference kept for the invoker's lifetime, and the
            /// local one is deleted straight away.
            /// </summary>
            public IAnnotationButtonClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
                this.class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            /// <summary>
            /// Cached delegate for Java-to-managed calls of onInterceptItemClick, kept in a static
            /// field so native code never calls a collected delegate.
            /// </summary>
            static Delegate? cb_onInterceptItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_;
#pragma warning disable 0169
            /// <summary>
            /// Named in the interface method's Register attribute and used when a managed type
            /// implements the listener. _JniMarshal_PPLL_Z means two reference arguments and a
            /// boolean result.
            /// </summary>
            static Delegate GetOnInterceptItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_Handler ()
            {
                if (cb_onInterceptItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_ == null)
                    cb_onInterceptItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_OnInterceptItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_);
                return cb_onInterceptItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_;
            }

            /// <summary>
            /// Called from Java on a managed implementation. It finds the managed object for
            /// `this`, converts both arguments without owning them, and returns the boolean result
            /// straight back to Java.
            /// </summary>
            static bool n_OnInterceptItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
            {
                pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? p0 = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem> (native_p0, JniHandleOwnership.DoNotTransfer)!;
                global::Android.Views.IMenuItem? p1 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p1, JniHandleOwnership.DoNotTransfer)!;
                bool __ret = __this.OnInterceptItemClick (p0, p1);
                return __ret;
            }
#pragma warning restore 0169

            /// <summary>
            /// Method ID cache, zero until the first call. It is per instance because each invoker
            /// may wrap a different implementing class.
            /// </summary>
            IntPtr id_onInterceptItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_;
            /// <summary>
            /// Looks up the Java method once, then calls it with the two arguments. The Java
            /// boolean is returned unchanged, so true or false means whatever the Java
            /// implementation decides.
            /// </summary>
            public unsafe bool OnInterceptItemClick (global::pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? p0, global::Android.Views.IMenuItem? p1)
            {
                if (id_onInterceptItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_ == IntPtr.Zero)
                    id_onInterceptItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_ = JNIEnv.GetMethodID (class_ref, "onInterceptItemClick", "(Lcom/pdftron/pdf/widget/toolbar/builder/ToolbarItem;Landroid/view/MenuItem;)Z");
                // JValue slots built from the managed wrappers' handles. A null argument gives a
                // Java null.
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                bool __rm = JNIEnv.CallBooleanMethod  (Handle, id_onInterceptItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_, __args);
                return __rm;
            }

            /// <summary>
            /// Cached delegate for Java-to-managed calls of onPostItemClick.
            /// </summary>
            static Delegate? cb_onPostItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_;
#pragma warning disable 0169
            /// <summary>
            /// _JniMarshal_PPLL_V means the same two reference arguments as the intercept callback,
            /// but no result.
            /// </summary>
            static Delegate GetOnPostItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_Handler ()
            {
                if (cb_onPostItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_ == null)
                    cb_onPostItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnPostItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_);
                return cb_onPostItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_;
            }

            /// <summary>
            /// Converts the toolbar item and menu item from Java and calls OnPostItemClick on the
            /// managed implementation.
            /// </summary>
            static void n_OnPostItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
            {
                pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? p0 = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem> (native_p0, JniHandleOwnership.DoNotTransfer)!;
                global::Android.Views.IMenuItem? p1 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p1, JniHandleOwnership.DoNotTransfer)!;
                __this.OnPostItemClick (p0, p1);
            }
#pragma warning restore 0169

            /// <summary>
            /// Lazily filled method ID for onPostItemClick on this instance's class.
            /// </summary>
            IntPtr id_onPostItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_;
            /// <summary>
            /// Calls the Java onPostItemClick on the wrapped object. Nothing is returned.
            /// </summary>
            public unsafe void OnPostItemClick (global::pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? p0, global::Android.Views.IMenuItem? p1)
            {
                if (id_onPostItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_ == IntPtr.Zero)
                    id_onPostItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_ = JNIEnv.GetMethodID (class_ref, "onPostItemClick", "(Lcom/pdftron/pdf/widget/toolbar/builder/ToolbarItem;Landroid/view/MenuItem;)V");
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                JNIEnv.CallVoidMethod  (Handle, id_onPostItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_, __args);
            }

            /// <summary>
            /// Cached delegate for Java-to-managed calls of onPreItemClick.
            /// </summary>
            static Delegate? cb_onPreItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_;
#pragma warning disable 0169
            static Delegate GetOnPreItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_Handler ()
            {
                if (cb_onPreItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_ == null)
                    cb_onPreItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnPreItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_);
                return cb_onPreItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_;
            }

            /// <summary>
            /// Converts both arguments and calls OnPreItemClick on the managed implementation.
            /// </summary>
            static void n_OnPreItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
            {
                pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IAnnotationButtonClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? p0 = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem> (native_p0, JniHandleOwnership.DoNotTransfer)!;
                global::Android.Views.IMenuItem? p1 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p1, JniHandleOwnership.DoNotTransfer)!;
                __this.OnPreItemClick (p0, p1);
            }
#pragma warning restore 0169

            /// <summary>
            /// Lazily filled method ID for onPreItemClick, looked up on the wrapped object's class.
            /// </summary>
            IntPtr id_onPreItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_;
            /// <summary>
            /// Calls the Java onPreItemClick on the wrapped object with the toolbar item and menu
            /// item.
            /// </summary>
            public unsafe void OnPreItemClick (global::pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? p0, global::Android.Views.IMenuItem? p1)
            {
                if (id_onPreItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_ == IntPtr.Zero)
                    id_onPreItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_ = JNIEnv.GetMethodID (class_ref, "onPreItemClick", "(Lcom/pdftron/pdf/widget/toolbar/builder/ToolbarItem;Landroid/view/MenuItem;)V");
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                JNIEnv.CallVoidMethod  (Handle, id_onPreItemClick_Lcom_pdftron_pdf_widget_toolbar_builder_ToolbarItem_Landroid_view_MenuItem_, __args);
            }

            /// <summary>
            /// Member table for the listener interface. java_class_ref reads the interface's JNI
            /// class from it.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$AnnotationButtonClickListener", typeof (IAnnotationButtonClickListenerInvoker));
        }
    }

    public partial class AnnotationToolbarComponent {

        public partial class InterceptItemClickEventArgs : global::System.EventArgs {

            /// <summary>
            /// Takes the starting Handled value first, then the two values Java passed to the
            /// callback.
            /// </summary>
            public InterceptItemClickEventArgs (bool handled, pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? p0, global::Android.Views.IMenuItem? p1)
            {
                this.handled = handled;
                this.p0 = p0;
                this.p1 = p1;
            }
            /// <summary>
            /// The only mutable state of these arguments. The implementor reads it back after all
            /// handlers have run.
            /// </summary>
            bool handled;

            /// <summary>
            /// Writable so that handlers can decide what the intercept callback returns to Java.
            /// </summary>
            public bool Handled {
                get { return handled; }
                set { handled = value; }
            }

            /// <summary>
            /// Toolbar item that Java passed as the callback's first argument.
            /// </summary>
            pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? p0;

            public pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? P0 {
                get { return p0; }
            }

            /// <summary>
            /// Menu item that Java passed as the callback's second argument.
            /// </summary>
            global::Android.Views.IMenuItem? p1;

            public global::Android.Views.IMenuItem? P1 {
                get { return p1; }
            }
        }

        public partial class PostItemClickEventArgs : global::System.EventArgs {

            /// <summary>
            /// Arguments for the post-click step. There is no Handled value, because the Java
            /// callback returns void.
            /// </summary>
            public PostItemClickEventArgs (pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? p0, global::Android.Views.IMenuItem? p1)
            {
                this.p0 = p0;
                this.p1 = p1;
            }

            pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? p0;

            public pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? P0 {
                get { return p0; }
            }

            global::Android.Views.IMenuItem? p1;

            public global::Android.Views.IMenuItem? P1 {
                get { return p1; }
            }
        }

        public partial class PreItemClickEventArgs : global::System.EventArgs {

            /// <summary>
            /// Arguments for the pre-click step. They are read-only, like the post-click arguments.
            /// </summary>
            public PreItemClickEventArgs (pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? p0, global::Android.Views.IMenuItem? p1)
            {
                this.p0 = p0;
                this.p1 = p1;
            }

            pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? p0;

            public pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? P0 {
                get { return p0; }
            }

            global::Android.Views.IMenuItem? p1;

            public global::Android.Views.IMenuItem? P1 {
                get { return p1; }
            }
        }

        [global::Android.Runtime.Register ("mono/com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent_AnnotationButtonClickListenerImplementor")]
        internal sealed partial class IAnnotationButtonClickListenerImplementor : global::Java.Lang.Object, IAnnotationButtonClickListener {

            /// <summary>
            /// Object passed as sender to every handler; the component passes itself.
            /// </summary>
            object sender;

            /// <summary>
            /// Creates the Java peer under the implementor's registered class name with a
            /// no-argument constructor. TransferLocalRef hands the new local reference to this
            /// wrapper, FinishCreateInstance runs the Java constructor, and only then is the sender
            /// stored.
            /// </summary>
            public IAnnotationButtonClickListenerImplementor (object sender)
                : base (
                    global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent_AnnotationButtonClickListenerImplementor", "()V"),
                    JniHandleOwnership.TransferLocalRef)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle,  "()V");
                this.sender = sender;
            }

            #pragma warning disable 0649
            /// <summary>
            /// Multicast handler list for the intercept step, combined and split by the component's
            /// InterceptItemClick accessors.
            /// </summary>
            public EventHandler<AnnotationToolbarComponent.InterceptItemClickEventArgs>? OnInterceptItemClickHandler;
            #pragma warning restore 0649

            /// <summary>
            /// Copies the handler into a local, so a concurrent unsubscribe cannot turn it null
            /// between the check and the call. With no handlers it returns false. Otherwise Handled
            /// starts as true, so a handler that leaves it alone claims the click. With two
            /// handlers, where the first sets false and the second sets true, the result is true,
            /// because both share one args object and the last write wins.
            /// </summary>
            public bool OnInterceptItemClick (pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? p0, global::Android.Views.IMenuItem? p1)
            {
                var __h = OnInterceptItemClickHandler;
                if (__h == null)
                    return false;
                var __e = new AnnotationToolbarComponent.InterceptItemClickEventArgs (true, p0, p1);
                __h (sender, __e);
                return __e.Handled;
            }
            #pragma warning disable 0649
            /// <summary>
            /// Multicast handler list for the post-click step.
            /// </summary>
            public EventHandler<AnnotationToolbarComponent.PostItemClickEventArgs>? OnPostItemClickHandler;
            #pragma warning restore 0649

            /// <summary>
            /// Raises PostItemClick only when at least one handler is attached, building fresh
            /// arguments for each callback.
            /// </summary>
            public void OnPostItemClick (pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? p0, global::Android.Views.IMenuItem? p1)
            {
                var __h = OnPostItemClickHandler;
                if (__h != null)
                    __h (sender, new AnnotationToolbarComponent.PostItemClickEventArgs (p0, p1));
            }
            #pragma warning disable 0649
            /// <summary>
            /// Multicast handler list for the pre-click step.
            /// </summary>
            public EventHandler<AnnotationToolbarComponent.PreItemClickEventArgs>? OnPreItemClickHandler;
            #pragma warning restore 0649

            /// <summary>
            /// Raises PreItemClick when handlers are attached. The call returns nothing to Java.
            /// </summary>
            public void OnPreItemClick (pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem? p0, global::Android.Views.IMenuItem? p1)
            {
                var __h = OnPreItemClickHandler;
                if (__h != null)
                    __h (sender, new AnnotationToolbarComponent.PreItemClickEventArgs (p0, p1));
            }

            /// <summary>
            /// True only when all three handler fields are null. The component's remove accessors
            /// pass this check to the event helper, so the Java listener is dropped only after the
            /// last of the three click events loses its last handler.
            /// </summary>
            internal static bool __IsEmpty (IAnnotationButtonClickListenerImplementor value)
            {
                return value.OnInterceptItemClickHandler == null && value.OnPostItemClickHandler == null && value.OnPreItemClickHandler == null;
            }
        }
    }
}
