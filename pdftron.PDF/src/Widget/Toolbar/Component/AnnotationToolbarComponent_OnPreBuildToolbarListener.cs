/*
 * Describes the Java listener that the toolbar component calls with an AnnotationToolbarBuilder
 * before it builds the toolbar. IOnPreBuildToolbarListenerInvoker calls a Java implementation from
 * C#, and its static n_ method lets Java reach a managed implementation.
 * IOnPreBuildToolbarListenerImplementor is the Java-backed object behind the component's
 * PreBuildToolbar event, and it raises that event with the component as sender.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Widget.Toolbar.Component {
    public partial class AnnotationToolbarComponent {

        // Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent.OnPreBuildToolbarListener']"
        [Register ("com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$OnPreBuildToolbarListener", "", "pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent/IOnPreBuildToolbarListenerInvoker")]
        public partial interface IOnPreBuildToolbarListener : IJavaObject, IJavaPeerable {

            // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent.OnPreBuildToolbarListener']/method[@name='onPreBuildToolbar' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.widget.toolbar.builder.AnnotationToolbarBuilder']]"
            [Register ("onPreBuildToolbar", "(Lcom/pdftron/pdf/widget/toolbar/builder/AnnotationToolbarBuilder;)V", "GetOnPreBuildToolbar_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_Handler:pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent/IOnPreBuildToolbarListenerInvoker, PDFViewCtrlTools")]
            void OnPreBuildToolbar (global::pdftron.PDF.Widget.Toolbar.Builder.AnnotationToolbarBuilder? p0);

        }

        /// <summary>
        /// Wraps a Java object implementing the pre-build listener so C# can call it. No Java class
        /// is made for this managed type.
        /// </summary>
        [global::Android.Runtime.Register ("com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$OnPreBuildToolbarListener", DoNotGenerateAcw=true)]
        internal class IOnPreBuildToolbarListenerInvoker : global::Java.Lang.Object, IOnPreBuildToolbarListener {

            /// <summary>
            /// JNI handle of the listener interface, used only to validate incoming handles.
            /// </summary>
            static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

            [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

            /// <summary>
            /// Global reference to the wrapped object's own Java class. It is held until Dispose
            /// and used for method ID lookups.
            /// </summary>
            IntPtr class_ref;

            [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Returns the managed object for a Java handle as the pre-build listener interface.
            /// </summary>
            public static IOnPreBuildToolbarListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnPreBuildToolbarListener> (handle, transfer);
            }

            /// <summary>
            /// Evaluated as the base-call argument, so a handle that does not implement the
            /// listener throws InvalidCastException before the base constructor runs.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.widget.toolbar.component.AnnotationToolbarComponent.OnPreBuildToolbarListener"));
                return handle;
            }

            /// <summary>
            /// Deletes the class reference at most once, because the field is zeroed afterwards.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// Promotes the object's class from a frame-bound local reference to a global one, then
            /// deletes the local reference.
            /// </summary>
            public IOnPreBuildToolbarListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
                this.class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            /// <summary>
            /// Static cache for the Java-to-managed onPreBuildToolbar delegate.
            /// </summary>
            static Delegate? cb_onPreBuildToolbar_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_;
#pragma warning disable 0169
            /// <summary>
            /// Named in the interface's Register attribute. _JniMarshal_PPL_V means one reference
            /// argument, the builder, and no result.
            /// </summary>
            static Delegate GetOnPreBuildToolbar_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_Handler ()
            {
                if (cb_onPreBuildToolbar_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_ == null)
                    cb_onPreBuildToolbar_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnPreBuildToolbar_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_);
                return cb_onPreBuildToolbar_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_;
            }

            /// <summary>
            /// Converts the builder without owning it and calls OnPreBuildToolbar on the managed
            /// implementation.
            /// </summary>
            static void n_OnPreBuildToolbar_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnPreBuildToolbarListener __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnPreBuildToolbarListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::pdftron.PDF.Widget.Toolbar.Builder.AnnotationToolbarBuilder? p0 = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Builder.AnnotationToolbarBuilder> (native_p0, JniHandleOwnership.DoNotTransfer)!;
                __this.OnPreBuildToolbar (p0);
            }
#pragma warning restore 0169

            /// <summary>
            /// Method ID cache, filled on first use from this instance's class.
            /// </summary>
            IntPtr id_onPreBuildToolbar_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_;
            /// <summary>
            /// Calls the Java onPreBuildToolbar on the wrapped object. A null builder is sent as a
            /// Java null.
            /// </summary>
            public unsafe void OnPreBuildToolbar (global::pdftron.PDF.Widget.Toolbar.Builder.AnnotationToolbarBuilder? p0)
            {
                if (id_onPreBuildToolbar_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_ == IntPtr.Zero)
                    id_onPreBuildToolbar_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_ = JNIEnv.GetMethodID (class_ref, "onPreBuildToolbar", "(Lcom/pdftron/pdf/widget/toolbar/builder/AnnotationToolbarBuilder;)V");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                JNIEnv.CallVoidMethod  (Handle, id_onPreBuildToolbar_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_, __args);
            }

            /// <summary>
            /// Member table for the pre-build listener interface.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$OnPreBuildToolbarListener", typeof (IOnPreBuildToolbarListenerInvoker));
        }
    }

    public partial class AnnotationToolbarComponent {

        public partial class PreBuildToolbarEventArgs : global::System.EventArgs {

            /// <summary>
            /// Carries the builder that Java passed to the callback.
            /// </summary>
            public PreBuildToolbarEventArgs (pdftron.PDF.Widget.Toolbar.Builder.AnnotationToolbarBuilder? p0)
            {
                this.p0 = p0;
            }

            /// <summary>
            /// Builder passed by Java. It is exposed read-only through P0.
            /// </summary>
            pdftron.PDF.Widget.Toolbar.Builder.AnnotationToolbarBuilder? p0;

            public pdftron.PDF.Widget.Toolbar.Builder.AnnotationToolbarBuilder? P0 {
                get { return p0; }
            }
        }

        [global::Android.Runtime.Register ("mono/com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent_OnPreBuildToolbarListenerImplementor")]
        internal sealed partial class IOnPreBuildToolbarListenerImplementor : global::Java.Lang.Object, IOnPreBuildToolbarListener {

            /// <summary>
            /// Sender handed to each handler; the component passes itself.
            /// </summary>
            object sender;

            /// <summary>
            /// Creates the Java peer with its no-argument constructor, takes over the new
            /// reference, and then records the sender.
            /// </summary>
            public IOnPreBuildToolbarListenerImplementor (object sender)
                : base (
                    global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent_OnPreBuildToolbarListenerImplementor", "()V"),
                    JniHandleOwnership.TransferLocalRef)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle,  "()V");
                this.sender = sender;
            }

            #pragma warning disable 0649
            /// <summary>
            /// Multicast handler list, changed only by the component's PreBuildToolbar accessors.
            /// </summary>
            public EventHandler<AnnotationToolbarComponent.PreBuildToolbarEventArgs>? Handler;
            #pragma warning restore 0649

            /// <summary>
            /// Copies the handler into a local before checking it for null. When handlers are
            /// attached, it raises the event with new arguments wrapping the builder.
            /// </summary>
            public void OnPreBuildToolbar (pdftron.PDF.Widget.Toolbar.Builder.AnnotationToolbarBuilder? p0)
            {
                var __h = Handler;
                if (__h != null)
                    __h (sender, new AnnotationToolbarComponent.PreBuildToolbarEventArgs (p0));
            }

            /// <summary>
            /// True when no handler is attached. The component then unregisters this implementor
            /// from the Java side.
            /// </summary>
            internal static bool __IsEmpty (IOnPreBuildToolbarListenerImplementor value)
            {
                return value.Handler == null;
            }
        }
    }
}
